/*
 * Drives an Emboss effect from two sliders. Every value change copies the amount and width into
 * the effect, applies it to the bitmap returned by GetCurrentBitmapSource, and sets the result as
 * BitmapSourceMgr's active bitmap without committing it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

using Telranix.PhotoEffectLibrary;
using Telranix.PhotoEffectLibrary.ShaderEffects;
using Telranix.PhotoEffectUILib.Base;
using Telranix.PhotoEffectUILib.Helper;
using Telranix.PhotoEffectUILib.Controls;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
    /// <summary>
    /// Interaction logic for EmbossedControlPanel.xaml
    /// </summary>
    public partial class EmbossedControlPanel : EffectPanelBase
    {
        public EmbossedControlPanel()
        {
            InitializeComponent();
            _effect = new Emboss();
        }

        void OnValueChanged(object sender, RoutedEventArgs e)
        {
            Emboss embossEffect = _effect as Emboss;
            if (embossEffect != null)
            {
                embossEffect.Amount = amountSlider.Value;
                embossEffect.Width = widthSlider.Value;

                BitmapSourceMgr.ActiveBitmapSource = 
                                    _effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            }

            // Marking the event handled stops it from bubbling further up the element tree.
            e.Handled = true;
        }

    }

}
