using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;

namespace AlreVio.UserControls
{
    /// <summary>
    /// Drop-down list of the installed font family names (items are the names as strings, sorted).
    /// </summary>
    public class FontNameControl : UserControl
    {
        public readonly ComboBox cbName = new ComboBox();

        public FontNameControl()
        {
            List<string> names = Fonts.SystemFontFamilies.Select(f => f.Source).Distinct().OrderBy(n => n).ToList();
            cbName.ItemsSource = names;
            Content = cbName;
        }

        public ComboBox FontListComboBox
        {
            get { return cbName; }
        }
    }
}
