using Telranix.PhotoEffectUILib.Controls;

namespace Telranix.PhotoEffectUILib.ValueConverter
{
	/// <summary>
	/// Converter class that creates a linear gradient brush for the 
	/// blue slider in the RGB color editor.
	/// </summary>
	public class BlueGradientConverter : BaseGradientConverter
	{
		/// <summary>
		/// Updates the end color for the slider gradient.
		/// </summary>
		/// <param name="model">Color model used for the end color</param>
		protected override void UpdateModelForGradientMax(ColorModel model)
		{
			// Only blue changes, 0 at the left to 1 at the right, in the scRGB range.
			model.ScB = 1;
		}

		/// <summary>
		/// Updates the start color for the slider gradient.
		/// </summary>
		/// <param name="model">Color model used for the start color</param>
		protected override void UpdateModelForGradientMin(ColorModel model)
		{
			model.ScB = 0;
		}
	}
}
