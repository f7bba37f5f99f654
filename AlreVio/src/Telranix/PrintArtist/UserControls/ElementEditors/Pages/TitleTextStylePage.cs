/*
 * Command handlers for the title text style page, each toggling one text attribute of the active
 * view. Every command has a CanExecute handler that enables it only when an active view exists and
 * its text controller allows the change. It also has an Executed handler that unboxes the command
 * parameter as a bool and passes it to the matching controller setter. Word wrap is gated by its
 * own check; every other command here uses the title text property check. Every handler marks the
 * event handled.
 */
using Telranix.PrintArtist.UserControls.ElementEditors.Pages;
using System.Windows.Input;
using MonetFramework;

using System.Windows;


//Command Handler for Title TExt Style Page

namespace Telranix.PrintArtist.UserControls.ElementEditors.Pages
{
    public partial class TitleTextStylePage
    {
        public TitleTextStylePage()
        {
            InitializeComponent();
        }

        #region Command Event Handlers

        /// <summary>
        /// The null test comes first, so the &amp;&amp; short-circuits and the controller is never
        /// reached when no view is active.
        /// </summary>
        private void SetBoldCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.TextController.CanSetTitleTextProperty();

            // Marking the event handled stops the routed query from bubbling to ancestor elements
            // that might answer it differently.
            e.Handled = true;
        }

        /// <summary>
        /// The parameter must be a boxed bool: null or any other type makes the unboxing throw. No
        /// null check is done on ActiveView here; the handler relies on the CanExecute result
        /// above.
        /// </summary>
        private void SetBoldCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            bool bBold = (bool)e.Parameter;
            MonetApplication.Me.ActiveView.TextController.DoSetBold(bBold);
            e.Handled = true;
        }



        private void SetItalicCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.TextController.CanSetTitleTextProperty();

            e.Handled = true;
        }

        private void SetItalicCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            bool bItalic = (bool)e.Parameter;
            MonetApplication.Me.ActiveView.TextController.DoSetItalic(bItalic);
            e.Handled = true;
        }


        private void SetUnderlinedCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.TextController.CanSetTitleTextProperty();

            e.Handled = true;
        }

        private void SetUnderlinedCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
           
                bool bUnderlined = (bool)e.Parameter;
                MonetApplication.Me.ActiveView.TextController.DoSetUnderline(bUnderlined);
                e.Handled = true;
           
        }

        /// <summary>
        /// This is the only command gated by CanSetWordWrap, so word wrap can be enabled or
        /// disabled independently of the other title attributes.
        /// </summary>
        private void SetWordWrapCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.TextController.CanSetWordWrap();

            e.Handled = true;
        }

        private void SetWordWrapCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            bool doWordWrap = (bool)e.Parameter;
            MonetApplication.Me.ActiveView.TextController.DoSetWordWrap(doWordWrap);
            e.Handled = true;
        }

        private void SetTiledCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.TextController.CanSetTitleTextProperty();

            e.Handled = true;
        }

        /// <summary>
        /// Despite the "Tiled" in the handler's name, the value is passed to DoSetTilted.
        /// </summary>
        private void SetTiledCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            bool isTilted = (bool)e.Parameter;
            MonetApplication.Me.ActiveView.TextController.DoSetTilted(isTilted);
            e.Handled = true;
        }


        private void SetWackyCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.TextController.CanSetTitleTextProperty();

            e.Handled = true;
        }

        private void SetWackyCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            bool isWacky = (bool)e.Parameter;
            MonetApplication.Me.ActiveView.TextController.DoSetWacky(isWacky);
            e.Handled = true;
        }



        private void SetStaggeredCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.TextController.CanSetTitleTextProperty();

            e.Handled = true;
        }

        private void SetStaggeredCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            bool isStaggered = (bool)e.Parameter;
            MonetApplication.Me.ActiveView.TextController.DoSetStaggered(isStaggered);
            e.Handled = true;
        }

        private void SetVerticalCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.TextController.CanSetTitleTextProperty();

            e.Handled = true;
        }

        /// <summary>
        /// True and false are passed unchanged to DoSetVerticalOrientation, so the same command
        /// both sets and clears the vertical orientation.
        /// </summary>
        private void SetVerticalCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            bool isVertical = (bool)e.Parameter;
            MonetApplication.Me.ActiveView.TextController.DoSetVerticalOrientation(isVertical);
            e.Handled = true;
        }

        #endregion Command Event Handlers
    }
}
