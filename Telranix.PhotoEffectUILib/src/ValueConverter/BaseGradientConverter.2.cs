using System;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using Telranix.PhotoEffectUILib.Controls;

namespace Telranix.PhotoEffectUILib.ValueConverter
{
	/// <summary>
	/// This class contains the code used by all of the converters that
	/// generate a horizontal gradient brush.
	/// Derived classes must override the UpdateModelForGradientMax and
	/// UpdateModelForGradientMin methods to set the color component of
	/// the model that is being modified (i.e., red, green, blue, hue, 
	/// saturation, brightness, etc.) to maximum and minimum values.
	/// </summary>
	public class BaseGradientConverter : IValueConverter
	{
		#region IValueConverter Members

		/// <summary>
		/// Creates a linear horizontal gradient that varies the single
		/// color component of interest.
		/// </summary>
		/// <param name="value">Color model</param>
		/// <param name="targetType">Not used</param>
		/// <param name="parameter">Not used</param>
		/// <param name="culture">Not used</param>
		/// <returns>The linear gradient brush</returns>
		public object Convert(object value, Type targetType, object parameter,
			System.Globalization.CultureInfo culture)
		{
			// Null or non-ColorModel input returns null, so the target gets no brush.
			LinearGradientBrush gradient = null;

			ColorModel model = value as ColorModel;
			if(model != null)
			{
				//End color is max value
				ColorModel maxModel = new ColorModel(model);
				// The base overrides are empty, so this class alone gives both stops the input
				// colour, which is a solid brush.
				UpdateModelForGradientMax(maxModel);
				// Offset 1 is the right end of the gradient and offset 0 the left end.
				GradientStop maxStop = new GradientStop(maxModel.Color, 1);
				// Frozen stops, collection and brush are immutable, so WPF need not track them for
				// changes and they can be used from other threads.
				maxStop.Freeze();

				//Start color is min value
				ColorModel minModel = new ColorModel(model);
				UpdateModelForGradientMin(minModel);
				GradientStop minStop = new GradientStop(minModel.Color, 0);
				minStop.Freeze();

				//Create a gradient stop collection from start and end
				GradientStopCollection stops =
					new GradientStopCollection() { minStop, maxStop };
				stops.Freeze();

				//Create the linear gradient
				gradient = new LinearGradientBrush();
				// These are relative coordinates: (0,0) to (1,0) spans the full width
				// horizontally, whatever the slider's size.
				gradient.StartPoint = new System.Windows.Point(0, 0);
				gradient.EndPoint = new System.Windows.Point(1, 0);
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

		#region Methods to be implemented by derived classes

		/// <summary>
		/// Updates the end color for the gradient.
		/// </summary>
		/// <param name="model">Color model</param>
		protected virtual void UpdateModelForGradientMax(ColorModel model) { }

		/// <summary>
		/// Updates the start color for the gradient.
		/// </summary>
		/// <param name="model">Color model</param>
		protected virtual void UpdateModelForGradientMin(ColorModel model) { }

		#endregion
	}
}
