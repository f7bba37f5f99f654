using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Telranix.PhotoEffectUILib.Controls;

namespace Telranix.PhotoEffectUILib.ValueConverter
{
	/// <summary>
	/// Converter class that creates a linear gradient brush for the 
	/// lightness slider in the HLS color editor.
	/// </summary>
	public class HlsLightnessGradientConverter : IValueConverter
	{
		#region IValueConverter Members

		/// <summary>
		/// Creates a linear horizontal gradient for the HLS lightness
		/// slider.
		/// </summary>
		/// <param name="value">Color model</param>
		/// <param name="targetType">Not used</param>
		/// <param name="parameter">Not used</param>
		/// <param name="culture">Not used</param>
		/// <returns>Linear gradient brush</returns>
		public object Convert(object value, Type targetType, object parameter,
			System.Globalization.CultureInfo culture)
		{
			// Null or non-ColorModel input returns null, so the target gets no brush.
			LinearGradientBrush gradient = null;

			ColorModel sourceModel = value as ColorModel;
			if(sourceModel != null)
			{
				//Copy the pure color, remove alpha but leave hue unchanged
				ColorModel model = new ColorModel(sourceModel);
				// Opaque, full saturation at lightness 0.5 gives the pure hue of the input colour
				// for the middle stop.
				model.ScA = 1;
				model.HlsS = 1;
				model.HlsL = 0.5f;

				//Create three gradient stops: min, max and medium
				GradientStop minStop = new GradientStop(Colors.Black, 0);
				minStop.Freeze();
				GradientStop medStop = new GradientStop(model.Color, 0.5);
				medStop.Freeze();
				// The three stops run dark to pure hue to light, which matches lightness 0, 0.5
				// and 1 along the slider.
				GradientStop maxStop = new GradientStop(Colors.White, 1);
				maxStop.Freeze();

				//Create a gradient stop collection from the three colors
				GradientStopCollection stops =
					new GradientStopCollection(3)
						{
							minStop,
							medStop,
							maxStop
						};
				// Freezing the stops and the brush makes them immutable, so they can be shared
				// across threads.
				stops.Freeze();

				//Create the linear gradient
				gradient = new LinearGradientBrush();
				gradient.StartPoint = new Point(0, 0);
				gradient.EndPoint = new Point(1, 0);
				gradient.GradientStops = stops;
				gradient.Freeze();
			}

			return gradient;
		}

		/// <summary>
		/// Not supported, not needed.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="targetType"></param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
		public object ConvertBack(object value, Type targetType,
			object parameter, System.Globalization.CultureInfo culture)
		{
			// The binding is one-way; a two-way binding would hit this exception.
			throw new NotSupportedException();
		}

		#endregion
	}
}
