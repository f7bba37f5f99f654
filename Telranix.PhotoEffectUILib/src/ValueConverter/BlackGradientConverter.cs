using Telranix.PhotoEffectUILib.Controls;

namespace Telranix.PhotoEffectUILib.ValueConverter
{
	/// <summary>
	/// Converter class that creates a linear gradient brush for the 
	/// black slider in the CMYK color editor.
	/// </summary>
	public class BlackGradientConverter : BaseGradientConverter
	{
		/// <summary>
		/// Updates the end color for the slider gradient.
		/// </summary>
		/// <param name="model">Color model used for the end color</param>
		protected override void UpdateModelForGradientMax(ColorModel model)
		{
			// Only Black changes, 0 at the left to 1 at the right; the other components come from
			// the bound model.
			model.Black = 1;
		}

		/// <summary>
		/// Updates the start color for the slider gradient.
		/// </summary>
		/// <param name="model">Color model used for the start color</param>
		protected override void UpdateModelForGradientMin(ColorModel model)
		{
			model.Black = 0;
		}
	}
}
