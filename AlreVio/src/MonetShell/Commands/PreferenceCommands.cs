/*
 * Defines the preference-toggle RoutedCommands, each created once in the static constructor with
 * this class as owner and exposed read-only, so every binding and handler shares the same
 * instances.
 */
using System.Windows.Input;

namespace MonetShell.Commands
{
  public static class PreferenceCommands
  {
    static PreferenceCommands()
    {
      SetSnapToGuidesCommand = new RoutedCommand("SetSnapToGuidesCommand", typeof(PreferenceCommands));
      // Registered under the name SetResizeAroundCenter, not the property's name; command bindings
      // match the instance, so only code reading Name sees this string.
      SetResizeAroundCenterCommand = new RoutedCommand("SetResizeAroundCenter", typeof(PreferenceCommands));
      SetPrintHighQualityCommand = new RoutedCommand("SetPrintHighQualityCommand", typeof(PreferenceCommands));
      // Registered as SetObjEditToobarVisibleCommand, which differs from the property name.
      SetEditToobarVisibleCommand = new RoutedCommand("SetObjEditToobarVisibleCommand", typeof(PreferenceCommands));
      SetSuggestMatchingEnvelopesCommand = new RoutedCommand("SetSuggestMatchingEnvelopesCommand", typeof(PreferenceCommands));
      SetRulersVisibleCommand = new RoutedCommand("SetRulersVisibleCommand", typeof(PreferenceCommands));
      SetSaveInfoCommand = new RoutedCommand("SetSaveInfoCommand", typeof(PreferenceCommands));
    }

    public static RoutedCommand SetSnapToGuidesCommand { get; private set; }
    public static RoutedCommand SetResizeAroundCenterCommand { get; private set; }
    public static RoutedCommand SetPrintHighQualityCommand { get; private set; }
    public static RoutedCommand SetEditToobarVisibleCommand { get; private set; }
    public static RoutedCommand SetSuggestMatchingEnvelopesCommand { get; private set; }
    public static RoutedCommand SetRulersVisibleCommand { get; private set; }
    public static RoutedCommand SetSaveInfoCommand { get; private set; }
  }
}
