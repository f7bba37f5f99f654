using System.Windows;

namespace AlreVio.Windows
{
    /// <summary>
    /// Shown once an upgrade has been activated: tells the user so, shows the activation key to
    /// keep, and on Restart closes with true so the program restarts as the full product.
    /// </summary>
    public partial class UpgradeSuccessWindow : Window
    {
        public UpgradeSuccessWindow()
        {
            InitializeComponent();
            Title = App.StrDict["strUpgrade"];
            txtMessage.Text = App.StrDict["strUpgradeSuccessRestart"];
        }

        public void SetActivationKey(string activationKey)
        {
            txtActivationKey.Text = activationKey;
        }

        private void btnRestart_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
