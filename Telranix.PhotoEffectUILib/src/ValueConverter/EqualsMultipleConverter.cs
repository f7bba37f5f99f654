/*
 * Returns true when all bound values are equal, by checking each adjacent pair with Object.Equals.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Telranix.PhotoEffectUILib.ValueConverter
{
    public class EqualsMultipleConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // With zero or one value the loop never runs and the result is true. For [1,1,2], the
            // pair 1,1 passes, then the pair 1,2 returns false.
            for (int i = 1; i < values.Length; i++)
            {
                if (!Object.Equals(values[i - 1], values[i]))
                    return false;
            }
            return true;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
