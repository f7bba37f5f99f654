/*
 * Tints the picture from two colour pickers and two sliders: slider changes and picker edit ends
 * both run one routine that copies all four values into a single colour tone effect and applies it
 * to the current bitmap source.
 */
using System.Windows;
using Telranix.PhotoEffectLibrary.ShaderEffects;
using Telranix.PhotoEffectUILib.Helper;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
    public partial class ColorToneControlPanel
    {
        public ColorToneControlPanel()
        {
            this.InitializeComponent();

            this._effect = new ColorToneEffect();

            // Wrapping ApplyEffect in a DelegateCommand lets each picker invoke it as an ICommand;
            // the command starts enabled, so CanExecute returns true.
            this.lightColorPicker.EndEditCommand = new DelegateCommand(ApplyEffect);
            this.darkColorPicker.EndEditCommand = new DelegateCommand(ApplyEffect);
        }
        private void OnValueChanged(object sender, RoutedEventArgs e)
        {
            ApplyEffect();
            e.Handled = true;
        }

        private void ApplyEffect()
        {
            ColorToneEffect effect = this._effect as ColorToneEffect;

            if (effect != null)
            {
                effect.LightColor = this.lightColorPicker.Color;
                effect.DarkColor = this.darkColorPicker.Color;
                effect.Toned = this.tonedSlider.Value;
                effect.Desaturation = this.desaturationSlider.Value;

                BitmapSourceMgr.ActiveBitmapSource = this._effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            }
        }
    }
}
