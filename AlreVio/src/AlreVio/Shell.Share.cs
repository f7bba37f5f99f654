using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using AlreVio.Commands;
using AlreVio.Feature.Share;
using AlreVio.Windows;
using MonetData.Enum;
using MonetData.ObjectProperty.ElementProperty;
using PrintArtistNetShell.Windows;

namespace AlreVio
{
    /// <summary>
    /// The sharing commands of the main window (e-mail, share, saving the card information, the
    /// signatures) and the About and upgrade prompts.
    /// </summary>
    public partial class Shell
    {
        #region E-mail and share

        private void EmailCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable;
            e.Handled = true;
        }

        /// <summary>
        /// Opens the e-card page for the active document, where it is sent by e-mail.
        /// </summary>
        private void EmailCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            NavigateToEmailPage(ActiveView.Document);
            e.Handled = true;
        }

        private void ShareCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable;
            e.Handled = true;
        }

        /// <summary>
        /// Opens the e-card page in its share mode for the active document: there the card is saved
        /// as a movie, image or GIF, or its pages go to the Facebook wizard.
        /// </summary>
        private void ShareCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            NavigateToSharePage(ActiveView.Document);
            e.Handled = true;
        }

        #endregion

        #region Save information

        /// <summary>
        /// Keeps the checkable menu item on the setting: whether to offer saving the card
        /// information after a card is sent.
        /// </summary>
        private void SetSaveInfoCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            MenuItem item = e.Parameter as MenuItem;
            if (item != null)
            {
                item.IsChecked = PrintArtistNetShell.Properties.Settings.Default.SavePrintInfo;
            }
            e.CanExecute = true;
            e.Handled = true;
        }

        /// <summary>
        /// The checkable menu item passes itself; its new check state is the stored setting.
        /// </summary>
        private void SetSaveInfoCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MenuItem item = e.Parameter as MenuItem;
            if (item != null)
            {
                PrintArtistNetShell.Properties.Settings.Default.SavePrintInfo = item.IsChecked;
                PrintArtistNetShell.Properties.Settings.Default.Save();
            }
            e.Handled = true;
        }

        #endregion

        #region Signatures

        private void ParentSignatureCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && ActiveView.SelectionType == SelectionType.TitleText;
            e.Handled = true;
        }

        /// <summary>
        /// Shows the kept parent signature (empty the first time) in the text window, in the font
        /// of the selected text; on OK keeps the new text and sets it into the selected text.
        /// </summary>
        private void ParentSignatureCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = true;
            TitleText selected = ActiveView.ObjectController.GetSelectionProperty() as TitleText;
            TitleTextWindow window = new TitleTextWindow(SignatureStore.Read(SignatureStore.ParentSignature), selected == null ? null : selected.FontName);
            window.Owner = this;
            window.Title = App.StrDict["strParentSignature"];
            if (window.ShowDialog() == true)
            {
                SignatureStore.Write(SignatureStore.ParentSignature, window.TitleText);
                ActiveView.TextController.DoSetText(window.TitleText);
            }
        }

        private void SetSignatureCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && ActiveView.SelectionType == SelectionType.TitleText;
            e.Handled = true;
        }

        /// <summary>
        /// As the parent signature, with the user's own signature.
        /// </summary>
        private void SetSignatureCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = true;
            TitleText selected = ActiveView.ObjectController.GetSelectionProperty() as TitleText;
            TitleTextWindow window = new TitleTextWindow(SignatureStore.Read(SignatureStore.Signature), selected == null ? null : selected.FontName);
            window.Owner = this;
            window.Title = App.StrDict["strSetSignature"];
            if (window.ShowDialog() == true)
            {
                SignatureStore.Write(SignatureStore.Signature, window.TitleText);
                ActiveView.TextController.DoSetText(window.TitleText);
            }
        }

        /// <summary>
        /// Enabled while a signature is kept.
        /// </summary>
        private void ClearSignatureCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SignatureStore.HasSignatures;
            e.Handled = true;
        }

        /// <summary>
        /// Forgets both kept signatures; the text already on cards stays.
        /// </summary>
        private void ClearSignatureCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SignatureStore.Clear();
            e.Handled = true;
        }

        #endregion

        #region About and upgrade

        private void AboutMenuItem_Click(object sender, RoutedEventArgs e)
        {
            AboutScreen about = new AboutScreen();
            about.Owner = this;
            about.ShowDialog();
        }

        /// <summary>
        /// Tells a trial user that the feature needs the full product and, on Yes, starts the
        /// upgrade (the Upgrade Now command).
        /// </summary>
        public void ShowUpgradePromptWindow()
        {
            MessageBoxResult result = StyleMessageBox.Show(this, App.StrDict["strUpgradeToUseFeature"], App.StrDict["strUpgrade"], MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes && AppCommands.UpgradeNowCommand.CanExecute(null, this))
            {
                AppCommands.UpgradeNowCommand.Execute(null, this);
            }
        }

        #endregion
    }
}
