using System;
using System.Windows;
using System.Windows.Data;

namespace Telranix.PhotoEffectUILib.ValueConverter
{
	/// <summary>
	/// Value converter that returns visible if the value
	/// (a bool or a nullable bool) is true, otherwise collapsed
	/// </summary>
	public class BoolToVisibilityCollapsedConverter : IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object o, Type targetType, object parameter,
			System.Globalization.CultureInfo culture)
		{
			// Anything that is not a bool, including null, stays Collapsed.
			Visibility visibility = Visibility.Collapsed;

			if(o is Nullable<bool>) // Nullable bool
			{
				// XOR with the flag: true with InvertBoolean set gives Collapsed, and false gives
				// Visible.
				if(((Nullable<bool>)o).Value ^ invertBoolean)
					visibility = Visibility.Visible;
				return visibility;
			}
			if(o is Boolean) // Normal boolean
			{
				if((bool)o ^ invertBoolean)
					visibility = Visibility.Visible;
			}

			return visibility;
		}

		public object ConvertBack(object o, Type targetType, object parameter,
			System.Globalization.CultureInfo culture)
		{
			Visibility vis = (Visibility)o;
			// == binds tighter than ^, so this is (vis == Visible) XOR invert; Hidden counts as
			// not visible.
			return vis == Visibility.Visible ^ invertBoolean;
		}

		public bool InvertBoolean
		{
			get { return invertBoolean; }
			set { invertBoolean = value; }
		}
		#endregion

		#region Data

		/// <summary>
		/// The default is false, which means no inversion.
		/// </summary>
		private bool invertBoolean = false;

		#endregion
	}
}
