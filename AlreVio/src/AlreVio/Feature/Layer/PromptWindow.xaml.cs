using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace AlreVio.Feature.Layer
{
    /// <summary>
    /// Interaction logic for PromptWindow.xaml
    /// </summary>
    public partial class PromptWindow : Window
    {
        public PromptWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Get the input of Text Box
        /// </summary>
        public string Input
        {
            get
            {
                return edt.Text;
            }
            set
            {
                edt.Text = value;
            }
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window and becomes the ShowDialog return value.
            DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        /// <summary>
        /// Automatically select the text.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus comes first so the selection is shown and typing replaces any text preset
            // through Input.
            edt.Focus();
            edt.SelectAll();
        }
    }
}
