/*
 * Formats a double as text with a fixed number of decimals for WPF bindings.
 */
namespace Telranix.PhotoEffectUILib.ValueConverter
{
    using System;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// It derives from DependencyObject so DecimalPrecision can be set or bound in XAML.
    /// </summary>
    public class Double2StringConverter : DependencyObject, IValueConverter
    {
        /// <summary>
        /// Defaults to 0, which gives whole numbers.
        /// </summary>
        public static readonly DependencyProperty DecimalPrecisionProperty = DependencyProperty.Register("DecimalPrecision", typeof(int), typeof(Double2StringConverter), new PropertyMetadata(0));

        public int DecimalPrecision
        {
            get { return (int)GetValue(DecimalPrecisionProperty); }
            set { SetValue(DecimalPrecisionProperty, value); }
        }

        /// <summary>
        /// Only precisions 1 through 4 get their own format. Any other value, including 0, negative
        /// numbers and 5 or more, falls back to "{0:F0}". For example, 3.14159 at precision 2
        /// becomes "3.14", and at precision 7 it becomes "3".
        /// </summary>
        public string ConvertFormat
        {
            get
            {
                if (DecimalPrecision == 1)
                    return "{0:F1}";
                else if (DecimalPrecision == 2)
                    return "{0:F2}";
                else if (DecimalPrecision == 3)
                    return "{0:F3}";
                else if (DecimalPrecision == 4)
                    return "{0:F4}";
                
                return "{0:F0}";
            }
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is double)
            {
                double d = (double)value;
                // string.Format uses the thread's current culture here, not the culture argument,
                // so the decimal separator follows that thread setting.
                return string.Format(ConvertFormat, d);
            }

            // A non-double value such as an int or null leaves the target property unchanged
            // rather than showing an empty string.
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion back always does nothing, so typing into a bound text box never updates
            // the source value through this converter.
            return Binding.DoNothing;
        }
        #endregion
    }
}
