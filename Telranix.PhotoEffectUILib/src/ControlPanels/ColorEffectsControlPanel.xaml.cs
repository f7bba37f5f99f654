/*
 * Offers invert, grey scale and reset actions; the inverter is built once in the constructor, and
 * both effects are applied to the manager's current bitmap source with the result stored as
 * active.
 */
using System.Windows;
using Telranix.PhotoEffectLibrary.WPFEffects;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
    /// <summary>
    /// Interaction logic for ColorEffectsControlPanel.xaml
    /// </summary>
    public partial class ColorEffectsControlPanel
    {
        public ColorEffectsControlPanel()
        {
            this.InitializeComponent();

            this._effect = new InvertColor();
        }

        /// <summary>
        /// None of this panel's handlers set Handled, so clicks keep routing to parent elements.
        /// </summary>
        private void OnInvertColors(object sender, RoutedEventArgs e)
        {

            InvertColor invertEffect = this._effect as InvertColor;
            if (invertEffect != null)
            {
                BitmapSourceMgr.ActiveBitmapSource = this._effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            }
        }

        private void OnBlackWhite(object sender, RoutedEventArgs e)
        {
            // A new GrayScale is made per click because the panel's single effect field holds the
            // inverter.
            GrayScale grayEffect = new GrayScale();
                BitmapSourceMgr.ActiveBitmapSource = grayEffect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());

        }

        private void OnReset(object sender, RoutedEventArgs e)
        {
            // Back to the picture as it was before this panel's changes.
            BitmapSourceMgr.CancelChange();
        }
    }
}
