/*
 * Applies a ripple distortion to the current image. The ripple centre follows the point selected
 * on the viewer's edit adorner. Amplitude, aspect ratio, phase and frequency come from four
 * sliders. Either kind of change re-applies the effect and replaces the active bitmap. PhotoViewer
 * must be set before the panel loads.
 */
using Telranix.PhotoEffectUILib.Base;
using Telranix.PhotoEffectLibrary.WPFEffects;
using Telranix.PhotoEffectLibrary.ShaderEffects;
using System.Windows.Controls;
using System.Windows;
using Telranix.PhotoEffectUILib.Adorners;
using Telranix.PhotoEffectUILib.Helper;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
	/// <summary>
	/// Interaction logic for RippleControlPanel.xaml
	/// </summary>
	public partial class RippleControlPanel : EffectPanelBase
	{
		#region Public Members
		public ImageViewer PhotoViewer { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public RippleControlPanel()
		{
			InitializeComponent();
			_effect = new Ripple();

			this.Loaded += OnLoaded;
		}

		#endregion

		#region Public Methods

		#endregion

		#region Private Methods

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// Unsubscribing first leaves one handler if Loaded runs again.
			PhotoViewer.EditAdorner.SelectionUpdated -= Selector_SelectionUpdated;
			PhotoViewer.EditAdorner.SelectionUpdated += Selector_SelectionUpdated;
		}

		private void Selector_SelectionUpdated(object sender, RoutedEventArgs e)
		{
			Ripple r = _effect as Ripple;
			if(r != null)
			{
				// Only the centre changes here; the other parameters keep the values last taken
				// from the sliders.
				r.Center = PhotoViewer.GetSelectedPoint();
				BitmapSourceMgr.ActiveBitmapSource =
					_effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
			}
		}

		private void OnValueChanged(object sender, RoutedEventArgs e)
		{
			Ripple r = _effect as Ripple;
			if(r != null)
			{
				r.Amplitude = amplitudeSlider.Value;
				r.AspectRatio = aspectRatioSlider.Value;
				r.Phase = phaseSlider.Value;
				r.Frequency = frequencySlider.Value;
				BitmapSourceMgr.ActiveBitmapSource =
					_effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
			}
			e.Handled = true;
		}

		#endregion
	}
}
