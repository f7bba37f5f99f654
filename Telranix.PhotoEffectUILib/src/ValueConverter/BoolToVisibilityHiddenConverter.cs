/*
 * Maps a bool to Visible or Hidden, and maps Visible back to true. When InvertBoolean is set, both
 * directions flip.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Telranix.PhotoEffectUILib.ValueConverter
{
	/// <summary>
	/// Value converter that returns hidden if the
	/// value is false.
	/// </summary>
	public class BoolToVisibilityHiddenConverter : IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object o, Type targetType, object parameter,
			System.Globalization.CultureInfo culture)
		{
			bool i = (bool)o;
			if(invertBoolean)
				i = !i;

			return i ? Visibility.Visible : Visibility.Hidden;
		}

		public object ConvertBack(object o, Type targetType, object parameter,
			System.Globalization.CultureInfo culture)
		{
			Visibility vis = (Visibility)o;
			// Hidden and Collapsed both convert back to false, or to true when inverted.
			bool i = vis == Visibility.Visible;
			if(invertBoolean)
				i = !i;
			return i;
		}

		public bool InvertBoolean
		{
			get { return invertBoolean; }
			set { invertBoolean = value; }
		}
		#endregion

		#region Data

		private bool invertBoolean;

		#endregion
	}
}
