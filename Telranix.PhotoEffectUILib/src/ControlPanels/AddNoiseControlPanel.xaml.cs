/*
 * Connects the noise panel's sliders to an AddNoise effect. The value-changed handler copies the
 * slider values into the effect and makes its output on GetCurrentBitmapSource's bitmap the active
 * bitmap. The reset handler sets the sliders to 64, 100 and 100.
 */
using System.Windows;
using System.Windows.Controls;
using Telranix.PhotoEffectLibrary.WPFEffects;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
    public partial class AddNoiseControlPanel
    {
        public AddNoiseControlPanel()
        {
            InitializeComponent();
            _effect = new AddNoise();
        }

        private void OnReset(object sender, RoutedEventArgs e)
        {
            intensitySlider.Value = 64;
            saturationSlider.Value = 100;
            coverageSlider.Value = 100;
        }

        private void OnValueChanged(object sender, RoutedEventArgs e)
        {
            AddNoise noiseeffect = _effect as AddNoise;
            if (noiseeffect != null)
            {
                // The cast truncates, so an intensity of 63.8 becomes 63; coverage keeps its
                // fractional part.
                noiseeffect.Intensity = (int)intensitySlider.Value;
                noiseeffect.Saturation = (int)saturationSlider.Value;
                noiseeffect.Coverage = coverageSlider.Value;
                BitmapSourceMgr.ActiveBitmapSource = _effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());                
            }

            e.Handled = true;
        }
    }
}
