/*
 * Applies a colour balance as the user moves three sliders. Every change copies all three slider
 * values into one ColorBalance instance and writes the result back to the shared bitmap manager.
 */
namespace Telranix.PhotoEffectUILib.ControlPanels
{
    using System.Windows;

    using Telranix.PhotoEffectLibrary.WPFEffects;
    using Telranix.PhotoEffectUILib.Base;

    /// <summary>
    /// Interaction logic for ColorBalanceControlPanel.xaml
    /// </summary>
    public partial class ColorBalanceControlPanel : EffectPanelBase
    {
        public ColorBalanceControlPanel()
        {
            InitializeComponent();

            // This must follow InitializeComponent, because the sliders exist only after the XAML
            // has loaded. Their initial values seed the effect.
            _effect = new ColorBalance(BlueSlider.Value, GreenSlider.Value, RedSlider.Value);
        }

        private void OnValueChanged(object sender, RoutedEventArgs e)
        {
            var effect = _effect as ColorBalance;
            if (effect != null)
            {
                effect.Blue = BlueSlider.Value;
                effect.Green = GreenSlider.Value;
                effect.Red = RedSlider.Value;
                // The input is GetCurrentBitmapSource() and the output replaces
                // ActiveBitmapSource. BitmapSourceMgr must already be set, or this line throws.
                BitmapSourceMgr.ActiveBitmapSource = effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            }

            e.Handled = true;
        }
    }
}
