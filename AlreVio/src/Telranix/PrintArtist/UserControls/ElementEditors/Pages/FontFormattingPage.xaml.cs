/*
 * Code-behind for a font page. The constructor fills cbName with every system font family name and
 * cbSize with sizes 8 to 128. Command handlers then apply a chosen name or size to the active
 * view's text controller. Each CanExecute handler refuses when there is no active view, and the
 * Executed handlers call the view without checking again.
 */
using System.Windows.Media;

namespace Telranix.PrintArtist.UserControls.ElementEditors.Pages
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using MonetFramework;

    /// <summary>
    /// Interaction logic for FontFormattingPage.xaml
    /// </summary>
    public partial class FontFormattingPage : UserControl
    {
        #region Constructors


        public FontFormattingPage()
        {
            this.InitializeComponent();
            foreach (FontFamily font in Fonts.SystemFontFamilies)
            {
                this.cbName.Items.Add(font.Source);
            }
            // The loop variable is a short, so all 121 sizes are boxed as shorts.
            // SetFontSizeCommand_Executed unboxes its parameter as short, and an int there would
            // throw InvalidCastException.
            for (short i = 8; i <= 128; i++)
            {
                cbSize.Items.Add(i);
            }
            
        }

        #endregion Constructors
        #region Methods

        private void SetFontNameCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = MonetApplication.Me.ActiveView != null && MonetApplication.Me.ActiveView.TextController.CanSetTextProperty();
            e.Handled = true;
        }

        private void SetFontNameCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // A parameter that is not a string reaches DoSetFontName as null.
            String sName = e.Parameter as String;

            MonetApplication.Me.ActiveView.TextController.DoSetFontName(sName);
            e.Handled = true;
        }

        #region SetFontSizeCommand

        private void SetFontSizeCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = MonetApplication.Me.ActiveView != null && MonetApplication.Me.ActiveView.TextController.CanSetFontSize();
            e.Handled = true;
        }

        private void SetFontSizeCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            int nSize = (short) e.Parameter;

            MonetApplication.Me.ActiveView.TextController.DoSetPointSize(nSize);
            e.Handled = true;
        }
        #endregion

        // The lists follow the selected text through their bindings; a choice the user makes in
        // a list is sent as the command.
        private void cbName_DropDownClosed(object sender, EventArgs e)
        {
            // Closing the list with nothing selected sends no command.
            if (cbName.SelectedItem != null)
            {
                MonetShell.Commands.EditCommands.SetFontNameCommand.Execute(cbName.SelectedItem, this);
            }
        }

        private void cbSize_DropDownClosed(object sender, EventArgs e)
        {
            if (cbSize.SelectedItem != null)
            {
                MonetShell.Commands.EditCommands.SetFontSizeCommand.Execute(cbSize.SelectedItem, this);
            }
        }

        #endregion Methods
    }
}
