/*
 * Shows a double as whole-number text in one-way bindings, and leaves the target unchanged for
 * other values and for any conversion back.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Telranix.PhotoEffectUILib.ValueConverter
{
    public class Double2IntStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double)
            {
                // The cast truncates toward zero, so 12.9 becomes "12" and -3.7 becomes "-3".
                return ((int)(double)value).ToString();
            }
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
