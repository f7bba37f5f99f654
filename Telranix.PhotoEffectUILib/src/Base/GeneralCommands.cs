using System.Windows.Input;
using System.Windows;

namespace Telranix.PhotoEffectUILib.Base
{
    /// <summary>
    /// Contains general commands, typically menu based commands, shortcut keys.
    /// </summary>
    public static class GeneralCommands
    {
        /// <summary>
        /// Does nothing alone; a CommandBinding up the element tree must handle it.
        /// </summary>
        public static RoutedCommand ShowHelpCmd = new RoutedUICommand("ShowHelpCmd", "ShowHelpCmd", typeof(GeneralCommands));
    }
}
