/*
 * Drives one blur effect from a radius slider and two check boxes, reapplying it to the manager's
 * current bitmap source on each change and storing the result as active.
 */
using Telranix.PhotoEffectLibrary;
using System.Windows;
using System.Windows.Media.Effects;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
    using Telranix.PhotoEffectLibrary.WPFEffects;

    /// <summary>
    /// Interaction logic for BlurControlPanel.xaml
    /// </summary>
    public partial class BlurControlPanel
    {
        public BlurControlPanel()
        {
            this.InitializeComponent();

            this._effect = new Blur();
        }

        private void OnValueChanged(object sender, RoutedEventArgs e)
        {
            Blur blurEffect = this._effect as Blur;
            if (blurEffect != null)
            {
                blurEffect.Radius = this.radiusSlider.Value;

                // IsChecked is a nullable bool, so Value throws InvalidOperationException if the
                // box is ever indeterminate; true picks a Gaussian kernel, false a box kernel.
                if (this.kernelTypeCheckBox.IsChecked.Value)
                {
                    blurEffect.KernelType = KernelType.Gaussian;
                }
                else
                {
                    blurEffect.KernelType = KernelType.Box;
                }

                if (this.renderingBiasCheckBox.IsChecked.Value)
                {
                    blurEffect.RenderingBias = RenderingBias.Quality;
                }
                else
                {
                    blurEffect.RenderingBias = RenderingBias.Performance;
                }

                BitmapSourceMgr.ActiveBitmapSource = this._effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            }
            // Handled is set even when the cast fails, so the event never routes further up from
            // this panel.
            e.Handled = true;
        }
    }
}
