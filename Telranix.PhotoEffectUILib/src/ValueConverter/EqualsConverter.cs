/*
 * Compares a bound value to ConverterParameter and returns MatchValue or DefaultValue. These
 * default to true and false, so the converter works as an equality test. It is one-way only.
 * MatchValue and DefaultValue are plain properties, not dependency properties.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Telranix.PhotoEffectUILib.ValueConverter
{
    /// <summary>
    /// Converter that compares its input to ConverterParameter. It returns MatchValue when they are equal and
    /// DefaultValue otherwise.
    /// </summary>
    public class EqualsConverter : DependencyObject, IValueConverter
    {
        private object defaultValue = false;
        private object matchValue = true;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Object.Equals treats two nulls as equal and requires matching types. A parameter
            // written in XAML often arrives as a string, so a bound int 3 does not match "3".
            if (Object.Equals(value, parameter))
                return matchValue;
            else
                return defaultValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack always throws, so this converter suits only one-way bindings.
            throw new InvalidOperationException();
        }

        public object DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        public object MatchValue
        {
            get { return matchValue; }
            set { matchValue = value; }
        }
    }
}
