/*
 * Keeps one banded swirl effect and, on each slider change, copies the slider values into it,
 * applies it to the manager's current bitmap source and stores the result as the active bitmap
 * source.
 */
using System.Windows;
using Telranix.PhotoEffectLibrary.ShaderEffects;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
    /// <summary>
    /// Interaction logic for BandedSwirlpanel.xaml
    /// </summary>
    public partial class BandedSwirlPanel
    {
        public BandedSwirlPanel()
        {
            this.InitializeComponent();

            this._effect = new BandedSwirlEffect();
        }

        private void OnValueChanged(object sender, RoutedEventArgs e)
        {
            // The as-cast skips the update rather than throwing if the field holds some other
            // effect type.
            BandedSwirlEffect effect = this._effect as BandedSwirlEffect;

            if (effect != null)
            {
                effect.Bands = this.bandsSlider.Value;
                effect.AspectRatio = this.aspectRatioSlider.Value;
                effect.Strength = this.StrengthSlider.Value;

                BitmapSourceMgr.ActiveBitmapSource = this._effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            }

            e.Handled = true;
        }
    }
}
