/*
 * Styled modal replacement for MessageBox. Every static Show overload forwards to the
 * five-argument version. That version builds the dialog, picks a default title when no caption is
 * given, shows the text and returns the Result left by the button handlers. For
 * MessageBoxButton.OK, Result starts as OK, but the OK handler replaces it with Yes or No
 * according to the checkbox, so pressing OK never returns OK.
 */
using System.Windows;
using System.Windows.Controls;

namespace ShareModule
{
    /// <summary>
    /// Interaction logic for StyledMessageBox.xaml
    /// </summary>
    public partial class StyledMessageBox : Window
    {
        /// <summary>
        /// Starts true, so OK yields Yes unless the checkbox's Unchecked handler has run.
        /// </summary>
        private bool m_bOpenMyDocs;

        public MessageBoxResult Result { get; private set; }

        #region Constructors
        public StyledMessageBox()
        {
            InitializeComponent();

            m_bOpenMyDocs = true;

            // Stays None until Show presets it for the OK button or a button handler runs.
            this.Result = MessageBoxResult.None;
        }
        #endregion

        #region Mehtods
        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(null, messageBoxText, null, MessageBoxButton.OK, MessageBoxImage.None);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption)
        {
            return Show(null, messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.None);
        }

        public static MessageBoxResult Show(System.Windows.Window owner, string messageBoxText)
        {
            return Show(owner, messageBoxText, null, MessageBoxButton.OK, MessageBoxImage.None);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            return Show(null, messageBoxText, caption, button, MessageBoxImage.None);
        }

        public static MessageBoxResult Show(System.Windows.Window owner, string messageBoxText, string caption)
        {
            return Show(owner, messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.None);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return Show(null, messageBoxText, caption, button, icon);
        }

        public static MessageBoxResult Show(System.Windows.Window owner, string messageBoxText, string caption, MessageBoxButton button)
        {
            return Show(owner, messageBoxText, caption, button, MessageBoxImage.None);
        }

        /// <summary>
        /// Only the button value OK makes a button visible here; the icon argument is accepted but
        /// not applied.
        /// </summary>
        public static MessageBoxResult Show(System.Windows.Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            StyledMessageBox dialog = new StyledMessageBox();
            dialog.Owner = owner;

            // The assembly product name is the default title; the "HCS" and "PA" configurations
            // replace it with fixed product names.
            string str = ConfigReader.AssemblyProductName;

            if (ConfigReader.AssemblyConfiguration == "HCS")
            {
                str = "Melrevel Card Studio";
            }
            if (ConfigReader.AssemblyConfiguration == "PA")
            {
                str = "Print Artist";
            }

            // A null or empty caption falls back to the configured title.
            dialog.Title = string.IsNullOrEmpty(caption) ? str :  caption;

            dialog.PH_Text.Text = messageBoxText;

            // Other button values leave buttons at their XAML visibility and Result at None.
            switch (button)
            {
                case MessageBoxButton.OK:
                    dialog.PH_OK.Visibility = Visibility.Visible;
                    dialog.Result = MessageBoxResult.OK;
                    break;

            }

            // Blocks until a handler sets DialogResult or the window is closed. Closing the window
            // leaves Result at its preset value.
            dialog.ShowDialog();
            
            return (dialog.Result);
        }

        #endregion

        #region Event Handlers

        private void OnOK(object sender, System.Windows.RoutedEventArgs e)
        {
           
            // Example: with the checkbox cleared, m_bOpenMyDocs is false, so an OK box returns No.
            if (m_bOpenMyDocs == true)
            {
                Result = MessageBoxResult.Yes;
            }
            else
            {
                Result = MessageBoxResult.No;
            }

            // Setting DialogResult on a modal window closes it and returns control from
            // ShowDialog.
            DialogResult = true;
        }

        private void OnCancel(object sender, System.Windows.RoutedEventArgs e)
        {
            Result = MessageBoxResult.Cancel;
            DialogResult = true;
        }

        private void OnYes(object sender, System.Windows.RoutedEventArgs e)
        {
            Result = MessageBoxResult.Yes;
            DialogResult = true;
        }

        private void OnNo(object sender, System.Windows.RoutedEventArgs e)
        {
            Result = MessageBoxResult.No;
            DialogResult = true;
        }

        /// <summary>
        /// These two handlers keep m_bOpenMyDocs in step with the checkbox, and OnOK reads it.
        /// </summary>
        private void chkOpenMyDocs_Checked(object sender, RoutedEventArgs e)
        {
            m_bOpenMyDocs = true;
        }

        private void chkOpenMyDocs_Unchecked(object sender, RoutedEventArgs e)
        {
            m_bOpenMyDocs = false;
        }
        #endregion
    }
}
