using System.Windows.Data;
using System.Globalization;

namespace Telranix.PhotoEffectUILib.ValueConverter
{
    /// <summary>
    /// This is a data converter class which is used for binding
    /// a percentage double value return as a string foramtted
    /// as a percentage and vice versa.
    /// 
    /// This converter requires a double value as an input.
    /// 
    /// Binding format:
    /// {Binding Path= Value, Converter={StaticResource PercentageConverter}}
    /// </summary>
    public class DoublePercentageConverter : IValueConverter
    {
        #region IValueConverter Members
        /// <summary>
        /// Converts a fraction to whole percent text in the current culture, ignoring the culture
        /// argument. For example, 0.256 becomes 25.6, shown as "26%".
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double)
            {
                double doubleValue = (double)value * 100;
                return string.Format(CultureInfo.CurrentCulture, "{0:0}%", doubleValue);
            }

            else
            {
                // Any non-double input, including null or int, leaves the target unchanged.
                return Binding.DoNothing;
            }
        }


        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // We only convert strings from this method.
            if (value is string)
            {
                string percentString = (string)value;
                int index = percentString.IndexOf("%");
                // The index must be above zero, so "%" alone or text without a percent sign is
                // rejected. Anything after the sign is ignored: "50%x" gives 0.5.
                if (0 < index)
                {
                    // Get string withouth the % sign.
                    string str = percentString.Substring(0, index);

                    // Create a double
                    double doubleValue;
                    if (double.TryParse(str, out doubleValue) == true)
                    {
                        // "25%" gives 0.25. Because display rounds to whole percent, a round trip
                        // can lose precision.
                        return doubleValue / 100;
                    }
                }
            }

            return Binding.DoNothing;
        }
        #endregion
    }
}
