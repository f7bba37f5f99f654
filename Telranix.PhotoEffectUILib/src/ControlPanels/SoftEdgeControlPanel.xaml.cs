/*
 * Applies a soft-edge effect using border and fade values from two sliders. It applies only when
 * the user releases a slider or edits its text, not on every value tick. It also sets the image
 * format to PNG after each successful apply.
 */
namespace Telranix.PhotoEffectUILib.ControlPanels
{
    using System.Windows;
    using System.Windows.Input;

    using Telranix.PhotoEffectLibrary.WPFEffects;
    using Telranix.PhotoEffectUILib.Base;

    /// <summary>
    /// Interaction logic for SoftEdgeControlPanel.xaml
    /// </summary>
    public partial class SoftEdgeControlPanel : EffectPanelBase
    {
        public SoftEdgeControlPanel()
        {
            InitializeComponent();

            _effect = new SoftEdge();
        }

        private void OnApply()
        {
            // Any exception from here down is swallowed. If Apply throws, the line that restores
            // the arrow cursor is skipped, so the wait cursor stays until something else changes
            // it.
            try
            {
                var effect = _effect as SoftEdge;
                if (effect != null)
                {
                    Application.Current.MainWindow.Cursor = Cursors.Wait;
                    effect.BorderScale = _borderSlider.Value;
                    effect.FadeScale = _fadeSlider.Value;
                    BitmapSourceMgr.ActiveBitmapSource = _effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
                    // This runs only after Apply has returned, so a failed apply leaves the
                    // previous image type in place.
                    BitmapSourceMgr.ImageType = ImageFormatType.PNG;
                    Application.Current.MainWindow.Cursor = Cursors.Arrow;
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// The event is marked handled after applying, so the mouse-up does not travel on to other
        /// handlers. Applying only on release avoids redoing the effect for each intermediate drag
        /// value.
        /// </summary>
        private void Slider_PreviewMouseLeftButtonUp(object sender, RoutedEventArgs e)
        {
            OnApply();
            e.Handled = true;
        }

        /// <summary>
        /// Typed edits go through the same OnApply path, so slider and text entry give the same
        /// result.
        /// </summary>
        private void OnTextChangedManually(object sender, RoutedEventArgs e)
        {
            OnApply();
            e.Handled = true;
        }
    }
}
