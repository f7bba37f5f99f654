/*
 * Drives a pinch effect from the viewer's selection point and three sliders. Each change
 * re-applies the effect to BitmapSourceMgr's current bitmap and stores the result as
 * ActiveBitmapSource. PhotoViewer must be set before the panel is loaded, because OnLoaded
 * subscribes to its edit adorner.
 */
using System.Windows;
using System.Windows.Controls;

using Telranix.PhotoEffectLibrary.ShaderEffects;
using Telranix.PhotoEffectLibrary.WPFEffects;
using Telranix.PhotoEffectUILib.Base;

using Telranix.PhotoEffectUILib.Controls;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
    /// <summary>
    /// Interaction logic for PinchEffectPanel.xaml
    /// </summary>
    public partial class PinchEffectPanel : EffectPanelBase  
    {
        public Telranix.PhotoEffectUILib.Base.ImageViewer PhotoViewer
        {
            get;
            set;
        }

        public PinchEffectPanel()
        {
            InitializeComponent();

            _effect = new PinchEffect();
            this.Loaded += OnLoaded;
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler before adding it keeps a repeated Loaded event from attaching
            // it twice.
            PhotoViewer.EditAdorner.SelectionUpdated -= Selector_SelectionUpdated;
            PhotoViewer.EditAdorner.SelectionUpdated += Selector_SelectionUpdated;
        }

        void Selector_SelectionUpdated(object sender, RoutedEventArgs e)
        {
            PinchEffect pinch = _effect as PinchEffect;
            if (pinch != null)
            {
                // The selected point becomes the pinch center, so each new selection re-runs the
                // effect there.
                pinch.Center = PhotoViewer.GetSelectedPoint();
                BitmapSourceMgr.ActiveBitmapSource = _effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            }
            e.Handled = true;
        }

        private void OnValueChanged(object sender, RoutedEventArgs e)
        {
            PinchEffect effect = _effect as PinchEffect;
            if (effect != null)
            {
                // All three slider values are read on every change, so moving one slider
                // re-applies the full set of parameters.
                effect.Radius = radiusSlider.Value;
                effect.AspectRatio = aspectRatioSlider.Value;
                effect.Strength = strengthSlider.Value;
                BitmapSourceMgr.ActiveBitmapSource = _effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            }
            e.Handled = true;
        }

    }
}
