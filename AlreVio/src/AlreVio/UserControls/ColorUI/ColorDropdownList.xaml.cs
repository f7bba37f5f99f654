/*
 * Shows the predefined brushes plus one trailing custom entry in a drop-down and exposes the
 * selection as a Color. Setting Color selects the first predefined brush of exactly that color;
 * otherwise it repaints the custom entry and selects that. IgnoreSelectChanged is true while the
 * setter changes the selection, so selection handlers can tell these changes apart from user
 * picks.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using MonetFramework.PredefinedColors;

namespace AlreVio.UserControls.ColorUI
{
    /// <summary>
    /// Interaction logic for ColorDropdownList.xaml
    /// </summary>
    public partial class ColorDropdownList : UserControl
    {
        /// <summary>
        /// The localized name marks the custom entry, and the Color setter skips any entry with
        /// this name when it looks for a match.
        /// </summary>
        private readonly string CUSTOM_COLOR = App.StrDict["strCustomColor"];
        private BrushDesc _customColor;

        public ColorDropdownList()
        {
            InitializeComponent();

            _customColor = new BrushDesc();
            _customColor.Brush = new SolidColorBrush(Colors.Black);
            _customColor.Name = CUSTOM_COLOR;

            // A new list is built so that appending the custom entry leaves
            // RegularColors.BrushDescs unchanged.
            List<BrushDesc> brushDescs = new List<BrushDesc>(RegularColors.BrushDescs);
            brushDescs.Add(_customColor);
            _cmbColor.ItemsSource = brushDescs;
        }

        public ComboBox ComboBox
        {
            get { return _cmbColor; }
        }

        public bool IgnoreSelectChanged
        {
            get;
            set;
        }

        public Color Color
        {
            get 
            {
                if (_cmbColor.SelectedValue != null)
                {
                    BrushDesc brushDesc = (BrushDesc)_cmbColor.SelectedValue;
                    return brushDesc.Brush.Color;
                }
                // When nothing is selected, the result is Transparent rather than an exception.
                return Colors.Transparent;
            }
            set
            {
                // The cast relies on ItemsSource still being the List set in the constructor.
                List<BrushDesc> brushDescsSrc = (List<BrushDesc>)_cmbColor.ItemsSource;
                bool foundMatch = false;
                BrushDesc brushDescSelected = null;

                foreach (BrushDesc brushDesc in brushDescsSrc)
                {
                    if (brushDesc.Brush.Color == value &&
                        brushDesc.Name != CUSTOM_COLOR)
                    {
                        brushDescSelected = brushDesc;
                        foundMatch = true;
                        break;
                    }
                }
                
                if (!foundMatch)
                {
                    _customColor.Brush = new SolidColorBrush(value);
                    brushDescSelected = _customColor;
                }
                IgnoreSelectChanged = true;
                // Clearing first means the custom entry counts as a new selection even if it was
                // already selected before being repainted.
                _cmbColor.SelectedValue = null;
                _cmbColor.SelectedValue = brushDescSelected;
                IgnoreSelectChanged = false;
            }
        }
    }
}
