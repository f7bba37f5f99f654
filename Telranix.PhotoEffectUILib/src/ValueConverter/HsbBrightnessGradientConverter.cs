using Telranix.PhotoEffectUILib.Controls;

namespace Telranix.PhotoEffectUILib.ValueConverter
{
	/// <summary>
	/// Converter class that creates a linear gradient brush for the 
	/// brightness slider in the HSB color editor.
	/// </summary>
	public class HsbBrightnessGradientConverter : BaseGradientConverter
	{
		/// <summary>
		/// Updates the end color for the slider gradient.
		/// </summary>
		/// <param name="model">Color model used for the end color</param>
		protected override void UpdateModelForGradientMax(ColorModel model)
		{
			// The gradient runs from black at brightness 0 to full brightness; hue and saturation
			// come from the bound model.
			model.HsbB = 1;
		}

		/// <summary>
		/// Updates the start color for the slider gradient.
		/// </summary>
		/// <param name="model">Color model used for the start color</param>
		protected override void UpdateModelForGradientMin(ColorModel model)
		{
			model.HsbB = 0;
		}
	}
}
