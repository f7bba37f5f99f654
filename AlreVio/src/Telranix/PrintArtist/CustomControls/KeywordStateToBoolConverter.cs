/*
 * Gives true only for a KeywordState whose State is Enabled; null, other types, None and Disabled
 * all give false. Converting back throws, so this suits one-way bindings only.
 */
using System;
using System.Windows.Data;
using PrintArtistNetShell.Keyword;

namespace Telranix.PrintArtist.CustomControls
{
    public class KeywordStateToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool retValue = false;
            KeywordState state = value as KeywordState;
            if (state != null)
            {
                retValue = state.State == KeywordState.UsageState.Enabled;
            }

            return retValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
