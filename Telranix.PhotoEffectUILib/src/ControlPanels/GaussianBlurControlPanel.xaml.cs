/*
 * Applies a Gaussian blur with a radius taken from a slider. The effect is built once with the
 * slider's starting value, and each blur request updates the radius before applying it to the
 * current bitmap. The result becomes BitmapSourceMgr's active bitmap without being committed, and
 * Reset only moves the slider.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

using Telranix.PhotoEffectLibrary;
using Telranix.PhotoEffectLibrary.WPFEffects;
using Telranix.PhotoEffectUILib.Base;
using Telranix.PhotoEffectUILib.Helper;
using Telranix.PhotoEffectUILib.Controls;


namespace Telranix.PhotoEffectUILib.ControlPanels
{
    /// <summary>
    /// Interaction logic for GaussianBlurControlPanel.xaml
    /// </summary>
    public partial class GaussianBlurControlPanel : EffectPanelBase
    {
        public GaussianBlurControlPanel()
        {
            InitializeComponent();
            // The slider value is cast to int, so a fractional position is truncated, for example
            // 4.7 becomes radius 4.
            _effect = new GaussianBlur((int)GaussianBlueSlider.Value); 
        }

        private void OnGuassianBlur(object sender, RoutedEventArgs e)
        {
            GaussianBlur guassianBlurEffect = _effect  as GaussianBlur;
            BitmapSource bitmapSource = BitmapSourceMgr.GetCurrentBitmapSource();

            // Without a current bitmap, nothing is applied and the cursor is left unchanged.
            if (guassianBlurEffect != null && bitmapSource != null)
            {
                //Adjust the cursor
                Application.Current.MainWindow.Cursor = Cursors.Wait;  
                
                guassianBlurEffect.Radius = (int)GaussianBlueSlider.Value;

                BitmapSourceMgr.ActiveBitmapSource = 
                          _effect.Apply(bitmapSource);

                Application.Current.MainWindow.Cursor = Cursors.Arrow;  
           }
        }

        void OnReset(object sender, RoutedEventArgs e)
        {
            // This only sets the slider to 5 and does not re-run the blur.
            GaussianBlueSlider.Value = 5;
        }
    }

}
