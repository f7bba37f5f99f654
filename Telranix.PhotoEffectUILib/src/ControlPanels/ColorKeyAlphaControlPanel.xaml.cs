/*
 * Keys a chosen colour out of the current image within a tolerance. The effect is re-applied each
 * time the colour picker ends an edit or a bound control raises OnValueChanged.
 */
using Telranix.PhotoEffectUILib.Base;
using Telranix.PhotoEffectLibrary.WPFEffects;
using System.Windows.Media;
using Telranix.PhotoEffectLibrary.ShaderEffects;
using System.Windows.Controls;
using System.Windows;
using Telranix.PhotoEffectUILib.Adorners;
using Telranix.PhotoEffectUILib.Controls;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
	public partial class ColorKeyAlphaControlPanel : EffectPanelBase
	{
		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public ColorKeyAlphaControlPanel()
		{
			InitializeComponent();
			_effect = new ColorKeyAlphaEffect();

			colorPicker.EndEditCommand = new Helper.DelegateCommand(ApplyEffect);
		}

		#endregion

		#region Private Methods

		private void ApplyEffect()
		{
			ColorKeyAlphaEffect c = _effect as ColorKeyAlphaEffect;
			if(c != null)
			{
				c.Color = colorPicker.Color;
				c.Tolerance = toleranceSlider.Value;
				BitmapSourceMgr.ActiveBitmapSource = _effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
				// The result is marked as PNG, a format that keeps the alpha channel.
				BitmapSourceMgr.ImageType = ImageFormatType.PNG;
			}
		}

		private void OnValueChanged(object sender, RoutedEventArgs e)
		{
			ApplyEffect();
			// Marking the event handled stops it from routing further.
			e.Handled = true;
		}

		#endregion
	}
}
