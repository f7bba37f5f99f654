using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MonetFramework;
using Telranix.PrintArtist.InterOp;

namespace AlreVio.Windows
{
    /// <summary>
    /// A nicer looking message box
    /// </summary>
    public sealed partial class StyleMessageBox : Window
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        private StyleMessageBox()
        {
            // Instances are only made through Show, which fills in the text, buttons and icon.
            this.InitializeComponent();
            // Stays None until Show picks a default for the button set.
            Result = MessageBoxResult.None;
        }

        /// <summary>
        /// The result of the batch
        /// </summary>
        public MessageBoxResult Result { get; private set; }


        /// <summary>
        /// Opens a message box
        /// </summary>
        /// <param name="messageBoxText">Main text</param>
        /// <returns>Result of the batch</returns>
        public static MessageBoxResult Show(string messageBoxText)
        {
            // Every overload ends in the five-argument Show.
            return Show(null, messageBoxText, null, MessageBoxButton.OK, MessageBoxImage.None);
        }

        /// <summary>
        /// Opens a message box
        /// </summary>
        /// <param name="messageBoxText">Main text</param>
        /// <param name="caption">Caption</param>
        /// <returns>Result of the batch</returns>
        public static MessageBoxResult Show(string messageBoxText, string caption)
        {
            return Show(null, messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.None);
        }

        /// <summary>
        /// Opens a message box
        /// </summary>
        /// <param name="owner">Window's owner</param>
        /// <param name="messageBoxText">Main text</param>
        /// <returns>Result of the batch</returns>
        public static MessageBoxResult Show(Window owner, string messageBoxText)
        {
            return Show(owner, messageBoxText, null, MessageBoxButton.OK, MessageBoxImage.None);
        }

        /// <summary>
        /// Opens a message box
        /// </summary>
        /// <param name="messageBoxText">Main text</param>
        /// <param name="caption">Caption</param>
        /// <param name="button">Buttons to display</param>
        /// <returns>Result of the batch</returns>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            return Show(null, messageBoxText, caption, button, MessageBoxImage.None);
        }

        /// <summary>
        /// Opens a message box
        /// </summary>
        /// <param name="owner">Window's owner</param>
        /// <param name="messageBoxText">Main text</param>
        /// <param name="caption">Caption</param>
        /// <returns>Result of the batch</returns>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption)
        {
            return Show(owner, messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.None);
        }

        /// <summary>
        /// Opens a message box
        /// </summary>
        /// <param name="messageBoxText">Main text</param>
        /// <param name="caption">Caption</param>
        /// <param name="button">Buttons to display</param>
        /// <param name="icon">Icon to display</param>
        /// <returns>Result of the batch</returns>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return Show(null, messageBoxText, caption, button, icon);
        }

        /// <summary>
        /// Opens a message box
        /// </summary>
        /// <param name="owner">Window's owner</param>
        /// <param name="messageBoxText">Main text</param>
        /// <param name="caption">Caption</param>
        /// <param name="button">Buttons to display</param>
        /// <returns>Result of the batch</returns>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button)
        {
            return Show(owner, messageBoxText, caption, button, MessageBoxImage.None);
        }

        /// <summary>
        /// Opens a message box
        /// </summary>
        /// <param name="owner">Window's owner</param>
        /// <param name="messageBoxText">Main text</param>
        /// <param name="caption">Caption</param>
        /// <param name="button">Buttons to display</param>
        /// <param name="icon">Icon to display</param>
        /// <returns>Result of the batch</returns>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            StyleMessageBox window = new StyleMessageBox();
            
            // A null owner falls back to the MonetApplication main window, then the WPF
            // application main window. It can still end up null.
            if (owner == null)
            {
                if (MonetApplication.Me.MainWindow == null)
                {
                    owner = Application.Current.MainWindow;
                }
                else
                {
                    owner = MonetApplication.Me.MainWindow;
                }
            }
            // CenterOwner in the XAML positions the box relative to this owner.
            window.Owner = (owner == window) ? null : owner;
            // Both a null and an empty caption give the assembly title.
            window.Title = (null == caption) ? ConfigReader.AssemblyTitle : ((caption.Length > 0) ? caption : ConfigReader.AssemblyTitle);
            window.PH_Text.Text = messageBoxText;

            // Result is preset to what a title-bar close means: OK for OK alone, Cancel when a
            // Cancel button exists, and No for YesNo. Any other value shows no buttons and leaves
            // None.
            switch (button)
            {
                case MessageBoxButton.OK:
                    {
                        window.PH_OK.Visibility = Visibility.Visible;
                        window.Result = MessageBoxResult.OK;
                        break;
                    }
                case MessageBoxButton.OKCancel:
                    {
                        window.PH_OKCancel.Visibility = Visibility.Visible;
                        window.Result = MessageBoxResult.Cancel;
                        break;
                    }
                case MessageBoxButton.YesNo:
                    {
                        window.PH_YesNo.Visibility = Visibility.Visible;
                        window.Result = MessageBoxResult.No;
                        break;
                    }
                case MessageBoxButton.YesNoCancel:
                    {
                        window.PH_YesNoCancel.Visibility = Visibility.Visible;
                        window.Result = MessageBoxResult.Cancel;
                        break;
                    }
            }

            // Error and Stop share Hand's value, Warning shares Exclamation's and Information
            // shares Asterisk's, so those map here too.
            switch (icon)
            {
                case MessageBoxImage.None:
                    {
                        window.PH_Icon.Visibility = Visibility.Collapsed;
                        break;
                    }
                case MessageBoxImage.Hand:
                    {
                        // FindResource throws if the key is not defined in reachable resources.
                        window.PH_Icon.Source = window.FindResource("StyleMessageBox_imgError") as ImageSource;
                        break;
                    }
                case MessageBoxImage.Question:
                    {
                        window.PH_Icon.Source = window.FindResource("StyleMessageBox_imgQuestion") as ImageSource;
                        break;
                    }
                case MessageBoxImage.Asterisk:
                    {
                        window.PH_Icon.Source = window.FindResource("StyleMessageBox_imgInfo") as ImageSource;
                        break;
                    }
                case MessageBoxImage.Exclamation:
                    {
                        window.PH_Icon.Source = window.FindResource("StyleMessageBox_imgWarning") as ImageSource;
                        break;
                    }
            }
            // Blocks until closed, and Result is read afterwards.
            window.ShowDialog();

            return window.Result;
        }

        /// <summary>
        /// Ok
        /// </summary>
        private void OnOK(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.OK;
            // Every button sets DialogResult to true, which closes the box. Callers must read
            // Result, not the ShowDialog return.
            DialogResult = true;
        }

        /// <summary>
        /// Cancel
        /// </summary>
        private void OnCancel(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Cancel;
            DialogResult = true;
        }

        /// <summary>
        /// Yes
        /// </summary>
        private void OnYes(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Yes;
            DialogResult = true;
        }

        /// <summary>
        /// No
        /// </summary>
        private void OnNo(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.No;
            DialogResult = true;
        }


    }
}
