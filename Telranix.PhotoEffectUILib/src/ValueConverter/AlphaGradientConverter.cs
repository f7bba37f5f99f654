using Telranix.PhotoEffectUILib.Controls;

namespace Telranix.PhotoEffectUILib.ValueConverter
{
	/// <summary>
	/// Converter class that creates a linear gradient brush for the 
	/// alpha slider in the color editor.
	/// </summary>
	public class AlphaGradientConverter : BaseGradientConverter
	{
		/// <summary>
		/// Updates the end color for the slider gradient.
		/// </summary>
		/// <param name="model">Color model used for the end color</param>
		protected override void UpdateModelForGradientMax(ColorModel model)
		{
			// The right end is fully opaque and the left end fully transparent; only alpha differs
			// between the two stops.
			model.ScA = 1;
		}

		/// <summary>
		/// Updates the start color for the slider gradient.
		/// </summary>
		/// <param name="model">Color model used for the start color</param>
		protected override void UpdateModelForGradientMin(ColorModel model)
		{
			model.ScA = 0;
		}
	}
}
