using System.Windows;
using System.Windows.Controls;
using AlreVio;

namespace AlreVio.Windows
{
    /// <summary>
    /// Interaction logic for SaveInfoPrompt.xaml
    /// </summary>
    public partial class SaveInfoPrompt : Window
    {
        public SaveInfoPrompt()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clcik ok to close this window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OK_Btn_Click(object sender, RoutedEventArgs e)
        {
            // The setting means "keep showing the reminder", so it is the inverse of the box.
            // IsChecked.Value holds while the box stays two-state.
            PrintArtistNetShell.Properties.Settings.Default.SavePrintInfo = !ChkBxDoNotShow.IsChecked.Value;
            // Only OK writes the choice to disk. The checkbox handlers change just the in-memory
            // value.
            PrintArtistNetShell.Properties.Settings.Default.Save();
            DialogResult = true;
        }

        /// <summary>
        /// Click cancel to close this window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Btn_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        /// <summary>
        /// Check not to show
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChkBxDoNotShow_Checked(object sender, RoutedEventArgs e)
        {
            // This changes the in-memory value only. It is persisted when OK is clicked.
            PrintArtistNetShell.Properties.Settings.Default.SavePrintInfo = !ChkBxDoNotShow.IsChecked.Value;
        }
        /// <summary>
        /// UNCheck not to show
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChkBxDoNotShow_Unchecked(object sender, RoutedEventArgs e)
        {
            PrintArtistNetShell.Properties.Settings.Default.SavePrintInfo = !ChkBxDoNotShow.IsChecked.Value;
        }
    }
}
