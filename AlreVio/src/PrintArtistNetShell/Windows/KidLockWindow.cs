using System.Windows;
using System.Windows.Controls;
using AlreVio;
using AlreVio.Windows;
using Telranix.PrintArtist.InterOp;

namespace PrintArtistNetShell.Windows
{
    /// <summary>
    /// Sets, changes or removes the kid lock password. When a password is set, it is asked for
    /// first (KidLockAdminWindow); nothing is stored unless the user confirms with OK.
    /// </summary>
    public class KidLockWindow : Window
    {
        private readonly PasswordBox _pwdNew = new PasswordBox { Margin = new Thickness(0, 2, 0, 6) };
        private readonly PasswordBox _pwdConfirm = new PasswordBox { Margin = new Thickness(0, 2, 0, 6) };
        private readonly TextBox _txtReminder = new TextBox { Margin = new Thickness(0, 2, 0, 6) };
        private readonly Button _btnRemove = new Button { MinWidth = 75, Margin = new Thickness(0, 0, 8, 0) };

        public KidLockWindow()
        {
            Title = App.StrDict["strKidLock"];
            Width = 360;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            _txtReminder.Text = KidLockSettings.Current.Reminder;
            _btnRemove.Content = App.StrDict["strRemoveKidLock"];
            _btnRemove.IsEnabled = KidLockSettings.Current.IsLocked;
            _btnRemove.Click += btnRemove_Click;

            Button btnOk = new Button { Content = App.StrDict["strOK"], IsDefault = true, MinWidth = 75, Margin = new Thickness(0, 0, 8, 0) };
            btnOk.Click += btnOk_Click;
            Button btnCancel = new Button { Content = App.StrDict["strCancel"], IsCancel = true, MinWidth = 75 };

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(_btnRemove);
            buttons.Children.Add(btnOk);
            buttons.Children.Add(btnCancel);

            StackPanel root = new StackPanel { Margin = new Thickness(12) };
            root.Children.Add(new Label { Content = App.StrDict["strNewPassword"] });
            root.Children.Add(_pwdNew);
            root.Children.Add(new Label { Content = App.StrDict["strConfirmPassword"] });
            root.Children.Add(_pwdConfirm);
            root.Children.Add(new Label { Content = App.StrDict["strPasswordReminder"] });
            root.Children.Add(_txtReminder);
            root.Children.Add(buttons);
            Content = root;

            Loaded += KidLockWindow_Loaded;
        }

        void KidLockWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The current password guards every change; a wrong or cancelled entry closes this
            // window without a change.
            if (!CheckPassword(this))
            {
                DialogResult = false;
            }
        }

        /// <summary>
        /// True when no kid lock is set, or when the user enters its password.
        /// </summary>
        public static bool CheckPassword(Window owner)
        {
            KidLockSettings settings = KidLockSettings.Current;
            if (!settings.IsLocked)
            {
                return true;
            }

            KidLockAdminWindow adminWindow = new KidLockAdminWindow(settings.Password, settings.Reminder);
            adminWindow.Owner = owner;
            return adminWindow.ShowDialog() == true;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(_pwdNew.Password) || _pwdNew.Password != _pwdConfirm.Password)
            {
                StyleMessageBox.Show(App.StrDict["strPasswordsDoNotMatch"], ConfigReader.AssemblyTitle);
                return;
            }

            KidLockSettings.Current.Password = _pwdNew.Password;
            KidLockSettings.Current.Reminder = _txtReminder.Text;
            KidLockSettings.Current.Save();
            DialogResult = true;
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            KidLockSettings.Current.Password = null;
            KidLockSettings.Current.Reminder = null;
            KidLockSettings.Current.Save();
            DialogResult = true;
        }
    }
}
