/*
 * Drives a brightness-and-contrast shader effect from two sliders. Each time the handler runs, it
 * copies both slider values into the effect unchanged. It then sets the active bitmap to the
 * effect applied to GetCurrentBitmapSource's bitmap and marks the routed event handled so it goes
 * no further.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using CommonUtilLibrary;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
    public partial class BrightnessContrastControlPanel
    {
        public BrightnessContrastControlPanel()
        {
            InitializeComponent();
            _effect = new Telranix.PhotoEffectLibrary.ShaderEffects.ContrastAdjustEffect();
        }

        private void OnValueChanged(object sender, RoutedEventArgs e)
        {
            Telranix.PhotoEffectLibrary.ShaderEffects.ContrastAdjustEffect effect = _effect as Telranix.PhotoEffectLibrary.ShaderEffects.ContrastAdjustEffect;
            if (effect != null)
            {
                effect.Brightness = BrightnessSlider.Value;
                effect.Contrast = ContrastSlider.Value;
                BitmapSourceMgr.ActiveBitmapSource = _effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());                
            }

            e.Handled = true;
        }	
    }
}
