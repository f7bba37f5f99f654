/*
 * Two converters between float and double for bindings. The second also mirrors the value as one
 * minus it, so 0.25 becomes 0.75 in both directions. Values of any other type are parsed from
 * their text, giving 0 when parsing fails.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Telranix.PhotoEffectUILib.ValueConverter
{
	public sealed class FloatToDoubleConverter : IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// This is true only when the value's runtime type is float; a double or a string
			// instead goes through text parsing.
			if(value.GetType().IsAssignableFrom(typeof(float)))
				return System.Convert.ToDouble(value, CultureInfo.CurrentCulture);
			double v;
			double.TryParse(value.ToString(), out v);
			return v;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if(value.GetType().IsAssignableFrom(typeof(double)))
				return System.Convert.ToSingle(value, CultureInfo.CurrentCulture);
			float v;
			float.TryParse(value.ToString(), out v);
			return v;
		}
		#endregion
	}

	public sealed class FloatToInverseDoubleConverter : IValueConverter
	{
		#region IValueConverter Members
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			double v;
			if(value.GetType().IsAssignableFrom(typeof(float)))
				v = System.Convert.ToDouble(value, CultureInfo.CurrentCulture);
			else
				double.TryParse(value.ToString(), out v);
			// A float of 0.3 becomes about 0.7, with float rounding carried into the double.
			return 1.0 - v;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			float v;
			if(value.GetType().IsAssignableFrom(typeof(double)))
				v = System.Convert.ToSingle(value, CultureInfo.CurrentCulture);
			else
				float.TryParse(value.ToString(), out v);
			return 1.0f - v;
		}
		#endregion
	}
}
