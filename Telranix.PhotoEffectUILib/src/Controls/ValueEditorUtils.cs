using System.Windows;
using System.Windows.Input;

namespace Telranix.PhotoEffectUILib.Controls
{
    /// <summary>
    /// Runs an editor's command when it is set and can run; a routed command runs on the given
    /// target.
    /// </summary>
    internal static class ValueEditorUtils
    {
        public static void ExecuteCommand(ICommand command, IInputElement target, object parameter)
        {
            if (command == null)
            {
                return;
            }
            RoutedCommand routed = command as RoutedCommand;
            if (routed != null)
            {
                if (routed.CanExecute(parameter, target))
                {
                    routed.Execute(parameter, target);
                }
            }
            else if (command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}
