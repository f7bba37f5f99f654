/*
 * Password dialog that compares what the user types with the password passed in at construction,
 * and closes with a true result only when they match; otherwise it shows an error and stays open.
 */
using System.Windows;
using System.Windows.Controls;
using AlreVio;
using AlreVio.Windows;
using Telranix.PrintArtist.InterOp;


namespace PrintArtistNetShell.Windows
{
    /// <summary>
    /// Interaction logic for KidLockAdminWindow.xaml
    /// </summary>
    public partial class KidLockAdminWindow : Window
    {
        private string _strpassword;
        private string _strreminderPhase;
        public KidLockAdminWindow(string password, string reminderPhase)
        {
            InitializeComponent();
            _strpassword = password;
            _strreminderPhase = reminderPhase;
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            // This is an exact, case-sensitive string comparison. Setting DialogResult closes a
            // window opened with ShowDialog and returns true to the caller.
            if (_strpassword == passwordBox1.Password)
            {
                this.DialogResult = true;
            }
            else
            {
                string strTitle = ConfigReader.AssemblyTitle;
                StyleMessageBox.Show(App.StrDict["strIncorrectPwd"], strTitle);
            }
        }

        private void btn_reminder_Click(object sender, RoutedEventArgs e)
        {
            // Shows the reminder phrase passed to the constructor, unchanged.
            lbl_reminder.Text = _strreminderPhase;
        }
    }
}
