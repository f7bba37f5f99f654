/*
 * Dialog that lets the user type whole-number rotation and skew angles for the shape effect
 * controller of the view it was built with. On load, each text box is enabled only when the
 * controller allows that setting. OK parses and applies each allowed value, and closes the window
 * only when every value parsed.
 */
using System.Windows;
using MonetEngine;
using MonetEngine.Controller;
using MonetFramework;

namespace AlreVio.Windows
{
    /// <summary>
    /// Interaction logic for RotateSkewWindow.xaml
    /// </summary>
    public partial class RotateSkewWindow : Window
    {
        ShapeEffectController _controller;
        public RotateSkewWindow(MonetView view)
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(RotateSkewWindow_Loaded);
            
            _controller = view.ShapeEffectController;

        }

        void RotateSkewWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Checked when the window loads rather than in the constructor; OK runs the same
            // checks again.
            textBoxRotate.IsEnabled = _controller.CanSetRotation();
            textBoxSkew.IsEnabled = _controller.CanSetSkew();
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            bool success = true;
            if (_controller.CanSetRotation())
            {
                string rotation = textBoxRotate.Text;
                int irotation = 0;
                if (int.TryParse(rotation, out irotation))
                {
                    // Applied through the application's active view, not the stored controller. A
                    // rotation applied here stays applied even if the skew below then fails and
                    // the window remains open.
                    MonetApplication.Me.ActiveView.ShapeEffectController.DoSetRotation(irotation);
                }
                else
                {
                    StyleMessageBox.Show(App.StrDict["strInvalidRotationAngle"]);
                    success = false;
                }
            }

            if (_controller.CanSetSkew())
            {
                string skew = textBoxSkew.Text;
                int iskew = 0;
                if (int.TryParse(skew, out iskew))
                {
                    MonetApplication.Me.ActiveView.ShapeEffectController.DoSetSkew(iskew);
                }
                else
                {
                    StyleMessageBox.Show(App.StrDict["strInvalidSkewAngle"]);
                    success = false;
                }
            }

            // Any parse failure leaves DialogResult unset, so the window stays open for
            // correction.
            if (success)
            {
                this.DialogResult = true;
            }

        }

        private void textBoxSkew_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {

        }

        private void textBoxRotate_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {

        }
    }
}
