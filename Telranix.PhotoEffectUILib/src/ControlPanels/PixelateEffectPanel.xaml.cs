/*
 * Hosts a pixelate effect. Each slider change copies all three slider values onto the effect, then
 * applies it to the current bitmap and publishes the result as ActiveBitmapSource.
 */
using Telranix.PhotoEffectLibrary.ShaderEffects;
using Telranix.PhotoEffectUILib.Base;
using System.Windows;
using System.Windows.Controls;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
    /// <summary>
    /// Interaction logic for PixelateEffectPanel.xaml
    /// </summary>
    public partial class PixelateEffectPanel : EffectPanelBase
    {
        public PixelateEffectPanel()
        {
            InitializeComponent();
            this._effect = new PixelateEffect();
        }

        private void OnValueChanged(object sender, RoutedEventArgs e)
        {
            // If _effect holds any other effect type, nothing is updated or applied, but the event
            // is still marked handled.
            if (_effect is PixelateEffect)
            {
                (_effect as PixelateEffect).BrickOffset = this.brickOffsetSlider.Value;
                (_effect as PixelateEffect).HorizontalPixelCounts = this.horizontalPixelCountsSlider.Value;
                (_effect as PixelateEffect).VerticalPixelCounts = this.verticalPixelCountsSlider.Value;

                // Apply the effect to the current bitmapSource to present.
                BitmapSourceMgr.ActiveBitmapSource = _effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            }
            // Marking the event handled stops it from bubbling to ancestor panels.
            e.Handled = true;
        }
    }
}
