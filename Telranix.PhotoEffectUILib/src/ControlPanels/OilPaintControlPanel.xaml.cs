/*
 * Applies an oil painting effect to the current image, taking brush size and coarseness from two
 * sliders. The effect runs when a slider's left mouse button is released or when text is changed
 * manually, and the result replaces the active bitmap.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telranix.PhotoEffectLibrary;
using Telranix.PhotoEffectUILib.Adorners;
using Telranix.PhotoEffectUILib.Base;
using Telranix.PhotoEffectLibrary.WPFEffects;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
	/// <summary>
	/// Interaction logic for OilPaintingControlPanel.xaml
	/// </summary>
	public partial class OilPaintingControlPanel : EffectPanelBase
	{
		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public OilPaintingControlPanel()
		{
			InitializeComponent();

			_effect = new OilPainting();
		}

		#endregion

		#region Private Methods

		private void OnApply()
		{
			OilPainting bmpEffect = _effect as OilPainting;
			if(bmpEffect == null)
				return;

			// A wait cursor is shown while the synchronous Apply call below runs.
			Application.Current.MainWindow.Cursor = Cursors.Wait;

			// The cast truncates slider values toward zero, so 4.9 becomes 4.
			bmpEffect.BrushSize = (int)brushSizeSlider.Value;
			bmpEffect.Coarseness = (int)coarsenessSlider.Value;

			BitmapSourceMgr.ActiveBitmapSource = _effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());

			Application.Current.MainWindow.Cursor = Cursors.Arrow;
		}

		private void OnTextChangedManually(object sender, RoutedEventArgs e)
		{
			OnApply();
			e.Handled = true;
		}

		private void Slider_PreviewMouseLeftButtonUp(object sender, RoutedEventArgs e)
		{
			OnApply();
			e.Handled = true;
		}

		#endregion

	}
}
