using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElvoTia;

namespace DataExporter
{
    /// <summary>Picks a template workbook from the templates folder (or elsewhere) and a file to write, then exports the UUT data into it.</summary>
    public class DataExporterForm : Form
    {
        private readonly List<double[][]> correctedReadings;
        private readonly List<string> uutNames;
        private readonly bool includeRawReadings;
        private readonly List<double[][]> appliedLoadsAndRawReadings;
        private readonly ComboBox templateSelection = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };

        public DataExporterForm(List<double[][]> correctedReadings, List<string> uutNames, string templateDirectory, bool includeRawReadings,
            List<double[][]> appliedLoadsAndRawReadings)
        {
            this.correctedReadings = correctedReadings;
            this.uutNames = uutNames;
            this.includeRawReadings = includeRawReadings;
            this.appliedLoadsAndRawReadings = appliedLoadsAndRawReadings;

            DialogLayout.Begin(this, "Export To Template");
            if (Directory.Exists(templateDirectory))
                templateSelection.Items.AddRange(Directory.GetFiles(templateDirectory, "*.xlsx").OrderBy(x => x).ToArray());
            if (templateSelection.Items.Count > 0) templateSelection.SelectedIndex = 0;
            DialogLayout.Row(this, "Template", templateSelection);
            var browse = DialogLayout.Row(this, null, new Button { Text = "Other Template..." });
            browse.Left = templateSelection.Left;
            browse.Click += (s, e) =>
            {
                using (var open = new OpenFileDialog { Filter = "Workbooks (*.xlsx)|*.xlsx" })
                    if (open.ShowDialog(this) == DialogResult.OK)
                    {
                        templateSelection.Items.Add(open.FileName);
                        templateSelection.SelectedItem = open.FileName;
                    }
            };
            DialogLayout.Buttons(this, Export).Ok.Text = "Export";
        }

        private bool Export()
        {
            if (templateSelection.SelectedItem == null)
            {
                MessageBox.Show("Choose a template");
                return false;
            }
            using (var save = new SaveFileDialog { Filter = "Workbooks (*.xlsx)|*.xlsx", DefaultExt = "xlsx" })
            {
                if (save.ShowDialog(this) != DialogResult.OK) return false;
                try
                {
                    exporter_controller.ExportToTemplate(templateSelection.SelectedItem.ToString(), save.FileName, uutNames,
                        correctedReadings, includeRawReadings, appliedLoadsAndRawReadings);
                }
                catch (Exception ex) when (ex is IOException || ex is ArgumentException)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            MessageBox.Show("Exported Successfully");
            return true;
        }
    }
}
