/*
 * A red-eye panel that applies RedEyeRemove to the area selected in PhotoViewer, using the values
 * of the tolerance and saturation sliders. OnApply does nothing without a non-empty selection,
 * while OnValueChanged reapplies the effect on each value change even when nothing is selected.
 * PhotoViewer must be set before either handler runs, since both call it without checking for
 * null.
 */
using System.Windows;
using System.Windows.Controls;
using Telranix.PhotoEffectUILib.Base;
using Telranix.PhotoEffectUILib.Controls;
using Telranix.PhotoEffectUILib.Helper;
using Telranix.PhotoEffectLibrary.Base;
using Telranix.PhotoEffectLibrary.WPFEffects;
using CommonUtilLibrary.UI;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
	/// <summary>
	/// Interaction logic for RedEyeRemoveControlPanel.xaml
	/// </summary>
	public partial class RedEyeRemoveControlPanel : EffectPanelBase
	{
		public RedEyeRemoveControlPanel()
		{
			this.InitializeComponent();
			// Created after InitializeComponent because it reads the sliders, which exist only
			// from then on; the area starts as Rect.Empty.
			this._effect = new RedEyeRemove(this.ToleranceSlider.Value, this.SaturationSlider.Value, System.Windows.Rect.Empty);
			this.Loaded += new RoutedEventHandler(this.OnLoaded);
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
		}

		public ImageViewer PhotoViewer { get; set; }

		private void OnApply(object sender, RoutedEventArgs e)
		{
			Rect cropRect = PhotoViewer.GetSelectedImageRect();
			if (cropRect.IsEmpty)
			{
				return;
			}

			RedEyeRemove effect = this._effect as RedEyeRemove;
			if (effect != null && this.BitmapSourceMgr != null)
			{
				// The return value is discarded, and the effect is applied to ActiveBitmapSource
				// instead.
				BitmapSourceMgr.GetCurrentBitmapSource();
				effect.Saturation = this.SaturationSlider.Value;
				// The cast truncates, so a slider value of 12.9 gives a tolerance of 12.
				effect.Tolerence = (int)this.ToleranceSlider.Value;
				effect.SelectRect = PhotoViewer.GetSelectedImageRect();
				BitmapSourceMgr.ActiveBitmapSource = effect.Apply(BitmapSourceMgr.ActiveBitmapSource);
			}
		}

		private void OnValueChanged(object sender, RoutedEventArgs e)
		{
			RedEyeRemove effect = this._effect as RedEyeRemove;
			if (effect != null && this.BitmapSourceMgr != null)
			{
				var source = BitmapSourceMgr.GetCurrentBitmapSource();
				effect.Saturation = this.SaturationSlider.Value;
				effect.Tolerence = (int)this.ToleranceSlider.Value;
				effect.SelectRect = PhotoViewer.GetSelectedImageRect();
				// Applies to the source returned by GetCurrentBitmapSource, where OnApply applies
				// to ActiveBitmapSource.
				BitmapSourceMgr.ActiveBitmapSource = effect.Apply(source);
			}

			// Marking the event handled stops it from routing further up the tree.
			e.Handled = true;
		}
	}
}
