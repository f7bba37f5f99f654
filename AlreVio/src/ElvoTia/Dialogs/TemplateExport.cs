using System.Collections.Generic;
using System.Windows.Forms;

namespace ElvoTia
{
    /// <summary>Asks which sheet of the template the data go to, and the cell (1-based column and row) of the first value.</summary>
    public class TemplateExport : Form
    {
        private readonly ComboBox sheetSelection = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown columnEntry = new NumericUpDown { Minimum = 1, Maximum = 16384, Value = 1 };
        private readonly NumericUpDown rowEntry = new NumericUpDown { Minimum = 1, Maximum = 1048576, Value = 1 };
        public string Response => sheetSelection.SelectedItem?.ToString();
        public int Column => (int)columnEntry.Value;
        public int Row => (int)rowEntry.Value;

        public TemplateExport(List<string> sheets)
        {
            DialogLayout.Begin(this, "Export To Template");
            sheetSelection.Items.AddRange(sheets.ToArray());
            if (sheets.Count > 0) sheetSelection.SelectedIndex = 0;
            DialogLayout.Row(this, "Sheet", sheetSelection);
            DialogLayout.Row(this, "First column", columnEntry);
            DialogLayout.Row(this, "First row", rowEntry);
            DialogLayout.Buttons(this, () => Response != null);
        }
    }
}
