/*
 * Code-behind for a size editor page that handles two routed commands against the active view's
 * text controller: one switches between fitting letters to the frame and not, reading the choice
 * from the radFitFrame radio button, and one sets the font width percentage passed as the command
 * parameter.
 */
using System.Windows.Controls;
using System.Windows.Input;
using MonetFramework;


namespace Telranix.PrintArtist.UserControls.ElementEditors.Pages
{
    public partial class SizePage : UserControl
    {
        public SizePage()
        {
            InitializeComponent();
        }

        private void SetStretchToFrameCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Both conditions must hold, and the null check comes first so the controller is never
            // reached when no view is active; marking the event handled stops the query from
            // bubbling further.
            e.CanExecute = MonetApplication.Me.ActiveView != null
                           && MonetApplication.Me.ActiveView.TextController.CanSetTextProperty();
            e.Handled = true;
        }

        private void SetStretchToFrameCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            bool fitFrame = radFitFrame.IsChecked.Value;
            MonetApplication.Me.ActiveView.TextController.DoSetFitLetterToFrame(fitFrame);
            // Asks WPF to re-run all CanExecute handlers, so command states that depend on the new
            // fit mode refresh immediately.
            CommandManager.InvalidateRequerySuggested();
            e.Handled = true;
        }

        private void SetFontWidthPercentCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = MonetApplication.Me.ActiveView != null
                           && MonetApplication.Me.ActiveView.TextController.CanSetFontWidth();
            e.Handled = true;
        }

        private void SetFontWidthPercentCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The parameter must arrive as a boxed double; the cast to int truncates, so 87.6 sets
            // a width of 87.
            double percent = (double)e.Parameter;
            MonetApplication.Me.ActiveView.TextController.DoSetFontWidth((int)percent);
            e.Handled = true;
        }
    }
}
