using Telranix.PhotoEffectLibrary.ShaderEffects;
using Telranix.PhotoEffectUILib.Base;
using System.Windows;
using System.Windows.Controls;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
    /// <summary>
    /// Interaction logic for BrightExtractControlPanel.xaml
    /// </summary>
    public partial class BrightExtractControlPanel : EffectPanelBase
    {
        public BrightExtractControlPanel()
        {
            InitializeComponent();
            this._effect = new BrightExtractEffect();//Prepare the effect instance
        }

        /// <summary>
        /// Runs for every ValueChanged bubbled up from the slider. The effect is applied to
        /// BitmapSourceMgr's current source, and the result becomes the active source.
        /// </summary>
        private void OnValueChanged(object sender, RoutedEventArgs e)
        {
            if (_effect is BrightExtractEffect)
            {
                (_effect as BrightExtractEffect).Threshold = this.thresholdSlider.Value; //update the threshold value
                //Apply the effect to the current bitmapSource to present the effect result
                BitmapSourceMgr.ActiveBitmapSource = _effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            }
            // Marking the event handled stops it from bubbling past this panel.
            e.Handled = true;
        }
    }
}
