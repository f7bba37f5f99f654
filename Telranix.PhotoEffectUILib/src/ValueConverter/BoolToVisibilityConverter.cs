/*
 * Maps true to Visible and false to Collapsed, and Visible back to true. Convert casts directly,
 * so a null or non-bool value throws.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Telranix.PhotoEffectUILib.ValueConverter
{
	public sealed class BoolToVisibilityConverter : IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object o, Type targetType, object parameter,
			System.Globalization.CultureInfo culture)
		{
			return (bool)o ? Visibility.Visible : Visibility.Collapsed;
		}

		public object ConvertBack(object o, Type targetType, object parameter,
			System.Globalization.CultureInfo culture)
		{
			return (Visibility)o == Visibility.Visible;
		}

		#endregion
	}
}
