using AlreVio.UserControls;
using MonetFramework;
using MonetFramework.PredefinedColors;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AlreVio.UserControls.ColorUI
{
	/// <summary>
	/// Interaction logic for CombinedColorPicker.xaml
	/// </summary>
	public partial class CombinedColorPicker : UserControl
	{
        #region Constructor
		public CombinedColorPicker()
		{
			this.InitializeComponent();
        }
		#endregion Constructor

		#region Public Properties
		public Color Color {
			get { return picker.Color; }
			set { picker.Color = value; }
		}

		public ColorPicker Picker {	get { return this.picker;}	}

		#endregion Public Properties

		#region Data Event Bindings
		private void BuildInColor_DropDownClosed(object sender, EventArgs e)
		{
			// The combo boxes can raise this during XAML loading before the picker exists, so it
			// is ignored until initialization completes.
			if (IsInitialized)
			{
				var combobox = sender as ComboBox;
				// Every combo box holds BrushDesc items with a solid brush; a drop-down closed with
				// nothing selected leaves the color as it was.
				var desc = combobox.SelectedItem as BrushDesc;
				if (desc != null)
				{
					picker.Color = desc.Brush.Color;
				}
			}
		}
		#endregion Data Event Bindings
	}
}
