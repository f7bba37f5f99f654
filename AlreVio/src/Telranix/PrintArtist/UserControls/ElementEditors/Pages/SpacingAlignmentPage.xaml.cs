/*
 * Code-behind for a text layout page. The constructor lists three vertical and five horizontal
 * alignment values. Four command pairs apply vertical alignment, horizontal alignment, letter
 * spacing and line spacing to the active view's text controller. Every CanExecute handler uses the
 * same test: an active view whose text controller allows CanSetTitleTextProperty. Each Executed
 * handler relies on that test having passed and does not check the view again.
 */
using System;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MonetData;
using MonetFramework;

namespace Telranix.PrintArtist.UserControls.ElementEditors.Pages
{
    /// <summary>
    /// Summary description for SpacingAlignmentPage.
    /// </summary>
    public partial class SpacingAlignmentPage : UserControl
    {
        public SpacingAlignmentPage()
        {
            this.InitializeComponent();
            // The items are the enum values themselves, so SelectedItem can be sent as the command
            // parameter and cast straight back in the Executed handlers.
            this.lstVert.Items.Add(MonetData.Enum.VertAlignment.Top);
            this.lstVert.Items.Add(MonetData.Enum.VertAlignment.Center);
            this.lstVert.Items.Add(MonetData.Enum.VertAlignment.Bottom);

            this.lstHorz.Items.Add(MonetData.Enum.HorzAlignment.Left);
            this.lstHorz.Items.Add(MonetData.Enum.HorzAlignment.Center);
            this.lstHorz.Items.Add(MonetData.Enum.HorzAlignment.Right);
            this.lstHorz.Items.Add(MonetData.Enum.HorzAlignment.Full);
            this.lstHorz.Items.Add(MonetData.Enum.HorzAlignment.Force);
        }

        #region SetTextVerticalAlignmentCommand
        private void SetTextVerticalAlignmentCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Marking the query handled stops it from routing further once this page has answered.
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.TextController.CanSetTitleTextProperty();
            e.Handled = true;

        }


        private void SetTextVerticalAlignmentCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MonetData.Enum.VertAlignment eAlignment = (MonetData.Enum.VertAlignment)e.Parameter;

            MonetApplication.Me.ActiveView.TextController.DoSetVerticalAlignment(eAlignment);
            e.Handled = true;
        }
        #endregion

        #region SetTextHorizontalAlignmentCommand
        private void SetTextHorizontalAlignmentCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.TextController.CanSetTitleTextProperty();
            e.Handled = true;

        }


        private void SetTextHorizontalAlignmentCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // A boxed HorzAlignment from lstHorz casts back unchanged. A boxed string or double
            // here would throw InvalidCastException.
            MonetData.Enum.HorzAlignment eAlignment = (MonetData.Enum.HorzAlignment)e.Parameter;

            MonetApplication.Me.ActiveView.TextController.DoSetHorizontalAlignment(eAlignment);
            e.Handled = true;
        }
        #endregion

        #region SetCharacterSpacingCommand
        private void SetCharacterSpacingCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.TextController.CanSetTitleTextProperty();
            e.Handled = true;
        }

        private void SetCharacterSpacingCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The parameter is unboxed as a double, which a slider's Value supplies, and then
            // truncated toward zero: 2.7 is passed as 2 and -1.5 as -1.
            double adExtraSpacing = (double)e.Parameter;
            MonetApplication.Me.ActiveView.TextController.DoSetExtraLetterSpacing((int)adExtraSpacing);
            e.Handled = true;
        }
        #endregion

        #region SetLineSpacingCommand
        private void SetLineSpacingCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.TextController.CanSetTitleTextProperty();
            e.Handled = true;
        }

        private void SetLineSpacingCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Line spacing is truncated the same way before it reaches DoSetExtraLineSpacing.
            double adExtraSpacing = (double)e.Parameter;
            MonetApplication.Me.ActiveView.TextController.DoSetExtraLineSpacing((int)adExtraSpacing);
            e.Handled = true;
        }
        #endregion

        // The lists and sliders follow the selected text through their bindings; what the user
        // picks or drags is sent as the command.
        private void lstVert_Picked(object sender, RoutedEventArgs e)
        {
            // Picking with nothing selected sends no command.
            if (lstVert.SelectedItem != null)
            {
                MonetShell.Commands.EditCommands.SetTextVerticalAlignmentCommand.Execute(lstVert.SelectedItem, this);
            }
        }

        private void lstHorz_Picked(object sender, RoutedEventArgs e)
        {
            if (lstHorz.SelectedItem != null)
            {
                MonetShell.Commands.EditCommands.SetTextHorizontalAlignmentCommand.Execute(lstHorz.SelectedItem, this);
            }
        }

        private void sldCharSpacing_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            // Runs once when a drag ends, so positions passed through during the drag are not
            // sent.
            MonetShell.Commands.EditCommands.SetCharacterSpacingCommand.Execute(sldCharSpacing.Value, this);
        }

        private void sldLineSpacing_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            // Sends the slider's double Value, which SetLineSpacingCommand_Executed truncates to
            // an int.
            MonetShell.Commands.EditCommands.SetLineSpacingCommand.Execute(sldLineSpacing.Value, this);
        }
    }
}
