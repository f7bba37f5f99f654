using Telranix.PhotoEffectUILib.Controls;

namespace Telranix.PhotoEffectUILib.ValueConverter
{
	/// <summary>
	/// Converter class that creates a linear gradient brush for the 
	/// saturation slider in the HSB color editor.
	/// </summary>
	public class HsbSaturationGradientConverter : BaseGradientConverter
	{
		/// <summary>
		/// Updates the end color for the slider gradient.
		/// </summary>
		/// <param name="model">Color model used for the end color</param>
		protected override void UpdateModelForGradientMax(ColorModel model)
		{
			// Brightness is held at 1 at both ends, so the gradient runs from white at saturation
			// 0 to the pure hue at saturation 1.
			model.HsbB = 1;
			model.HsbS = 1;
		}

		/// <summary>
		/// Updates the start color for the slider gradient.
		/// </summary>
		/// <param name="model">Color model used for the start color</param>
		protected override void UpdateModelForGradientMin(ColorModel model)
		{
			model.HsbB = 1;
			model.HsbS = 0;
		}
	}
}
