/*
 * Applies a zoom blur whose amount comes from one slider. The effect is applied when the user
 * releases the slider or edits its text.
 */
namespace Telranix.PhotoEffectUILib.ControlPanels
{
    using System.Windows;
    using System.Windows.Input;

    using Telranix.PhotoEffectLibrary.ShaderEffects;
    using Telranix.PhotoEffectUILib.Base;

    /// <summary>
    /// Interaction logic for ZoomBlurPanel.xaml
    /// </summary>
    public partial class ZoomBlurPanel : EffectPanelBase
    {
        public ZoomBlurPanel()
        {
            InitializeComponent();

            _effect = new ZoomBlurEffect();
        }

        /// <summary>
        /// Sets the wait cursor, copies the slider value into the effect, and applies it to
        /// GetCurrentBitmapSource(). The result replaces the active bitmap, and unlike the
        /// soft-edge panel it leaves the image type untouched.
        /// </summary>
        private void OnApply()
        {
            // Exceptions are dropped silently. A failure inside Apply skips the cursor reset and
            // leaves ActiveBitmapSource unchanged.
            try
            {
                var effect = _effect as ZoomBlurEffect;
                if (effect != null)
                {
                    Application.Current.MainWindow.Cursor = Cursors.Wait;
                    effect.BlurAmount = amountSlider.Value;
                    BitmapSourceMgr.ActiveBitmapSource = _effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
                    Application.Current.MainWindow.Cursor = Cursors.Arrow;
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Marks the event handled so the release does not also reach other handlers.
        /// </summary>
        private void Slider_PreviewMouseLeftButtonUp(object sender, RoutedEventArgs e)
        {
            OnApply();
            e.Handled = true;
        }

        /// <summary>
        /// Shares OnApply with the slider path.
        /// </summary>
        private void OnTextChangedManually(object sender, RoutedEventArgs e)
        {
            OnApply();
            e.Handled = true;
        }
    }
}
