using Telranix.PhotoEffectUILib.Controls;

namespace Telranix.PhotoEffectUILib.ValueConverter
{
	/// <summary>
	/// Converter class that creates a linear gradient brush for the 
	/// saturation slider in the HLS color editor.
	/// </summary>
	public class HlsSaturationGradientConverter : BaseGradientConverter
	{
		/// <summary>
		/// Updates the end color for the slider gradient.
		/// </summary>
		/// <param name="model">Color model used for the end color</param>
		protected override void UpdateModelForGradientMax(ColorModel model)
		{
			// Lightness is fixed at 0.5 at both ends, so the gradient runs from mid grey to the
			// fully saturated hue whatever the current lightness.
			model.HlsL = 0.5f;
			model.HlsS = 1;
		}

		/// <summary>
		/// Updates the start color for the slider gradient.
		/// </summary>
		/// <param name="model">Color model used for the start color</param>
		protected override void UpdateModelForGradientMin(ColorModel model)
		{
			model.HlsL = 0.5f;
			model.HlsS = 0;
		}
	}
}
