namespace CommonUtilLibrary.UI
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Diagnostics;              // NOTE: Required for debug only usage.

    /// <summary>
    /// Interaction logic for StyleMessageBox.xaml
    /// </summary>
    public sealed partial class StyleMessageBox : Window
    {
        #region Private methods

        #region Constructor

        private StyleMessageBox()
        {
            InitializeComponent();

            Result = MessageBoxResult.None;
        }

        #endregion

        #endregion


        #region Public properties

        public MessageBoxResult Result { get; private set; }

        #endregion


        #region Show - MessageBoxResult

        public static MessageBoxResult Show(string messageBoxText)
        {
            bool applyToAll;
            return InternalShow(null, messageBoxText, null, MessageBoxButton.OK, MessageBoxImage.None, false, out applyToAll);
        }
        public static MessageBoxResult Show(string messageBoxText, string caption)
        {
            bool applyToAll;
            return InternalShow(null, messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.None, false, out applyToAll);
        }
        public static MessageBoxResult Show(Window owner, string messageBoxText)
        {
            bool applyToAll;
            return InternalShow(owner, messageBoxText, null, MessageBoxButton.OK,  MessageBoxImage.None, false, out applyToAll);
        }
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            bool applyToAll;
            return InternalShow(null, messageBoxText, caption, button, MessageBoxImage.None, false, out applyToAll);
        }
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption)
        {
            bool applyToAll;
            return InternalShow(owner, messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.None, false, out applyToAll);   
        }
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            bool applyToAll;
            return InternalShow(null, messageBoxText, caption, button, icon, false, out applyToAll);
        }
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button)
        {
            bool applyToAll;
            return InternalShow(owner, messageBoxText, caption, button, MessageBoxImage.None, false, out applyToAll);
        }
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            bool applyToAll;
            return InternalShow(owner, messageBoxText, caption, button, icon, false, out applyToAll);
        }

        #endregion Show - MessageBoxResult

        #region Show - MessageBoxResult with ApplyToAll option

        public static MessageBoxResult Show(string messageBoxText, bool showApplyToAll, out bool applyToAll)
        {
            return InternalShow(null, messageBoxText, null, MessageBoxButton.OK, MessageBoxImage.None, showApplyToAll, out applyToAll);
        }
        public static MessageBoxResult Show(string messageBoxText, string caption, bool showApplyToAll, out bool applyToAll)
        {
            return InternalShow(null, messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.None, showApplyToAll, out applyToAll);
        }
        public static MessageBoxResult Show(Window owner, string messageBoxText, bool showApplyToAll, out bool applyToAll)
        {
            return InternalShow(owner, messageBoxText, null, MessageBoxButton.OK, MessageBoxImage.None, showApplyToAll, out applyToAll);
        }
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, bool showApplyToAll, out bool applyToAll)
        {
            return InternalShow(null, messageBoxText, caption, button, MessageBoxImage.None, showApplyToAll, out applyToAll);
        }
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, bool showApplyToAll, out bool applyToAll)
        {
            return InternalShow(owner, messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.None, showApplyToAll, out applyToAll);
        }
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, bool showApplyToAll, out bool applyToAll)
        {
            return InternalShow(null, messageBoxText, caption, button, icon, showApplyToAll, out applyToAll);
        }
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, bool showApplyToAll, out bool applyToAll)
        {
            return InternalShow(owner, messageBoxText, caption, button, MessageBoxImage.None, showApplyToAll, out applyToAll);
        }
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, bool showApplyToAll, out bool applyToAll)
        {
            return InternalShow(owner, messageBoxText, caption, button, icon, showApplyToAll, out applyToAll);
        }

        #endregion Show - MessageBoxResult with ApplyToAll option

        #region InternalShow

        private static MessageBoxResult InternalShow(Window owner,
            string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon,
            bool showApplyToAll, out bool applyToAll)
        {
        #if DEBUG
            Debug.Assert(messageBoxText != null);
            Debug.Assert(Enum.IsDefined(typeof(MessageBoxButton), button));
            Debug.Assert(Enum.IsDefined(typeof(MessageBoxImage), icon));
        #endif


            #region Instantiate StyleMessageBox

            StyleMessageBox styleMessageBox = null;
            try
            {
                styleMessageBox = new StyleMessageBox();
            }
            catch (Exception)
            {
                applyToAll = false;
                    
                return MessageBoxResult.OK;
            }

            #endregion


            #region Parameter passing

            #region Owner

            if (owner == null)
            {
                owner = Application.Current.MainWindow;
            }
            if (owner != null && styleMessageBox != owner)
            {
                styleMessageBox.Owner = owner;
            }

            #endregion Owner

            #region Caption

            if (string.IsNullOrEmpty(caption))
            {
                try
                {
                    caption = Application.Current.FindResource("strProductName") as string;
                }
                catch (Exception)
                {
                    // NOTE: Ignore resource lookup error
                }
            }
            if (!string.IsNullOrEmpty(caption))
            {
                styleMessageBox.Title = caption;
            }

            #endregion Caption

            #region Text

            styleMessageBox.PH_Text.Text = messageBoxText;

            #endregion Text

            #region Button

            switch (button)
            {
                case MessageBoxButton.OK:
                    styleMessageBox.PH_OK.Visibility = Visibility.Visible;
                    styleMessageBox.Btn_OK_Default.Focus();
                    styleMessageBox.Result = MessageBoxResult.OK;
                    break;
                case MessageBoxButton.OKCancel:
                    styleMessageBox.PH_OKCancel.Visibility = Visibility.Visible;
                    styleMessageBox.Btn_OKCancel_Default.Focus();
                    styleMessageBox.Result = MessageBoxResult.Cancel;
                    break;
                case MessageBoxButton.YesNo:
                    styleMessageBox.PH_YesNo.Visibility = Visibility.Visible;
                    styleMessageBox.Btn_YesNo_Default.Focus();
                    styleMessageBox.Result = MessageBoxResult.No;
                    break;
                case MessageBoxButton.YesNoCancel:
                    styleMessageBox.PH_YesNoCancel.Visibility = Visibility.Visible;
                    styleMessageBox.Btn_YesNoCancel_Default.Focus();
                    styleMessageBox.Result = MessageBoxResult.Cancel;
                    break;
            }

            #endregion Button

            #region Icon

            switch (icon)
            {
                case MessageBoxImage.None:
                    styleMessageBox.PH_Icon.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxImage.Hand:
                    styleMessageBox.PH_Icon.Source = styleMessageBox.Resources["StyleMessageBox_imgError"] as ImageSource;
                    break;
                case MessageBoxImage.Question:
                    styleMessageBox.PH_Icon.Source = styleMessageBox.Resources["StyleMessageBox_imgQuestion"] as ImageSource;
                    break;
                case MessageBoxImage.Asterisk:
                    styleMessageBox.PH_Icon.Source = styleMessageBox.Resources["StyleMessageBox_imgInfo"] as ImageSource;
                    break;
                case MessageBoxImage.Exclamation:
                    styleMessageBox.PH_Icon.Source = styleMessageBox.Resources["StyleMessageBox_imgWarning"] as ImageSource;
                    break;
            }

            #endregion Icon

            #region Apply To All (CheckBox)

            styleMessageBox.chkApplyToAll.Visibility = showApplyToAll ? Visibility.Visible : Visibility.Collapsed;

            #endregion Apply To All (CheckBox)

            #endregion


            #region Show dialog

            styleMessageBox.ShowDialog();

            applyToAll = showApplyToAll ? styleMessageBox.chkApplyToAll.IsChecked.GetValueOrDefault() : false;

            return styleMessageBox.Result;

            #endregion
        }

        #endregion InternalShow

        #region OnOK

        void OnOK(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.OK;

            DialogResult = true;  // NOTE: Positive result
        }

        #endregion

        #region OnCancel

        void OnCancel(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Cancel;

            DialogResult = true;  // NOTE: Positive result
        }

        #endregion

        #region OnYes

        void OnYes(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Yes;

            DialogResult = true;  // NOTE: Positive result
        }

        #endregion

        #region OnNo

        void OnNo(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.No;

            DialogResult = true;  // NOTE: Positive result
        }

        #endregion

        #region Window_KeyDown

        void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();

                e.Handled = true;
            }
        }

        #endregion

    }
}
