/*
 * Flips the image horizontally or vertically using one reused Flip instance. Each button sets the
 * direction on that instance and then applies it. The reset button asks the bitmap manager to drop
 * the panel's changes.
 */
namespace Telranix.PhotoEffectUILib.ControlPanels
{
    using System.Windows;

    using Telranix.PhotoEffectLibrary.WPFEffects;
    using Telranix.PhotoEffectUILib.Base;

    /// <summary>
    /// Interaction logic for FlipControlPanel.xaml
    /// </summary>
    public partial class FlipControlPanel : EffectPanelBase
    {
        public FlipControlPanel()
        {
            InitializeComponent();

            // Starts with the horizontal direction. Each handler sets IsHorizontal explicitly
            // anyway, so this starting value never decides a flip.
            _effect = new Flip(true);
        }

        private void OnFlipHorizontal(object sender, RoutedEventArgs e)
        {
            var effect = _effect as Flip; 
            if (effect != null)
            {
                effect.IsHorizontal = true;
                // The input is the active image itself, so each click builds on the result of the
                // previous one. Two horizontal flips in a row return the original orientation.
                BitmapSourceMgr.ActiveBitmapSource = _effect.Apply(BitmapSourceMgr.ActiveBitmapSource);
            }
        }

        private void OnFlipVertical(object sender, RoutedEventArgs e)
        {
            var effect = _effect as Flip;
            if (effect != null)
            {
                effect.IsHorizontal = false;
                BitmapSourceMgr.ActiveBitmapSource = _effect.Apply(BitmapSourceMgr.ActiveBitmapSource);
            }
        }

        private void OnReset(object sender, RoutedEventArgs e)
        {
            // Back to the picture as it was before this panel's changes.
            BitmapSourceMgr.CancelChange();
        }
    }
}
