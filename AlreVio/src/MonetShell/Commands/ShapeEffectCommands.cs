using System.Windows.Input;

namespace MonetShell.Commands
{
    /// <summary>
    /// Shape effect commands under the name the colour picker's markup uses; each one is the
    /// EditCommands instance of the same name, so bindings of either name match.
    /// </summary>
    public static class ShapeEffectCommands
    {
        public static RoutedCommand SetOutlineThicknessCommand
        {
            get { return EditCommands.SetOutlineThicknessCommand; }
        }
    }
}
