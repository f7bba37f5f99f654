using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace MonetShell.Commands
{
    /// <summary>
    /// Links a value control to a command: when the user changes a slider's value, a list's
    /// selection or a toggle's state, the attached Command is issued with the new value as its
    /// parameter (a slider gives a boxed double). Code that sets such values itself brackets the
    /// change with PauseCommand/ResumeCommand for one control, or PauseAllCommands/ResumeAllCommands
    /// for every linked control (for example while a DataContext is replaced), so no command is
    /// issued for it.
    /// </summary>
    public static class CommandLink
    {
        // Pause calls nest: commands run again only once every pause has been resumed.
        private static int _pauseAllCount;

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(CommandLink),
                new PropertyMetadata(null, OnCommandChanged));

        private static readonly DependencyProperty PauseCountProperty =
            DependencyProperty.RegisterAttached("PauseCount", typeof(int), typeof(CommandLink), new PropertyMetadata(0));

        private static readonly DependencyProperty IsLinkedProperty =
            DependencyProperty.RegisterAttached("IsLinked", typeof(bool), typeof(CommandLink), new PropertyMetadata(false));

        public static ICommand GetCommand(DependencyObject element)
        {
            return (ICommand)element.GetValue(CommandProperty);
        }

        public static void SetCommand(DependencyObject element, ICommand value)
        {
            element.SetValue(CommandProperty, value);
        }

        public static void PauseAllCommands()
        {
            _pauseAllCount++;
        }

        public static void ResumeAllCommands()
        {
            if (_pauseAllCount > 0)
            {
                _pauseAllCount--;
            }
        }

        public static void PauseCommand(DependencyObject element)
        {
            element.SetValue(PauseCountProperty, (int)element.GetValue(PauseCountProperty) + 1);
        }

        public static void ResumeCommand(DependencyObject element)
        {
            int count = (int)element.GetValue(PauseCountProperty);
            if (count > 0)
            {
                element.SetValue(PauseCountProperty, count - 1);
            }
        }

        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The handlers are attached once, when the first command is set; they read the command
            // each time, so a later change of Command needs no new handler.
            if ((bool)d.GetValue(IsLinkedProperty))
            {
                return;
            }
            d.SetValue(IsLinkedProperty, true);
            if (d is RangeBase)
            {
                ((RangeBase)d).ValueChanged += (s, args) => Issue(d, args.NewValue);
            }
            else if (d is Selector)
            {
                ((Selector)d).SelectionChanged += (s, args) => Issue(d, ((Selector)d).SelectedItem);
            }
            else if (d is ToggleButton)
            {
                ((ToggleButton)d).Checked += (s, args) => Issue(d, true);
                ((ToggleButton)d).Unchecked += (s, args) => Issue(d, false);
            }
        }

        private static void Issue(DependencyObject element, object parameter)
        {
            ICommand command = GetCommand(element);
            if (command == null || _pauseAllCount > 0 || (int)element.GetValue(PauseCountProperty) > 0)
            {
                return;
            }
            // A routed command is raised from the control itself, so the bindings of its window
            // handle it.
            RoutedCommand routed = command as RoutedCommand;
            IInputElement target = element as IInputElement;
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
