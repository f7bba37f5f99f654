/*
 * A dialog that asks the user to confirm printing. Yes sets DialogResult to true and No sets it to
 * false, which closes the window when it was opened with ShowDialog.
 */
using System.Windows;
using System.Windows.Controls;
using System.Printing;

namespace AlreVio.Windows
{
    /// <summary>
    /// PrintingConfirmationWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PrintingConfirmationWindow : Window
    {
        public PrintingConfirmationWindow()
        {
            InitializeComponent();
        }

        private void _btnYes_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void _btnNo_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
