using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ElvoTia
{
    /// <summary>
    /// The vendor template export: a copy of a template workbook with, for each UUT in turn, one
    /// sheet (the template's sheets in order) holding the target loads with the corrected readings
    /// of every run, and, when asked, the applied load and raw reading pairs of every run beside them.
    /// </summary>
    public static class exporter_controller
    {
        public static void ExportToTemplate(string templatePath, string outputPath, List<string> uutNames,
            List<double[][]> correctedReadings, bool includeRawReadings, List<double[][]> appliedLoadsAndRawReadings)
        {
            File.Copy(templatePath, outputPath, true);
            using (var workbook = new Spreadsheet.Spreadsheet(outputPath, true))
            {
                var sheets = workbook.GetSheetNames();
                if (sheets.Count < uutNames.Count)
                    throw new ArgumentException($"Template has {sheets.Count} sheets for {uutNames.Count} UUTs");
                for (int u = 0; u < uutNames.Count; u++)
                {
                    var rows = new List<List<string>>();
                    int runs = correctedReadings[u].Length > 0 ? correctedReadings[u][0].Length - 1 : 0;
                    var header = new List<string> { uutNames[u] + " Load" };
                    header.AddRange(Enumerable.Range(1, runs).Select(r => "Run " + r));
                    if (includeRawReadings)
                    {
                        header.Add("");
                        for (int r = 1; r <= runs; r++) { header.Add("Applied Load Run " + r); header.Add("Raw Reading Run " + r); }
                    }
                    rows.Add(header);
                    for (int force = 0; force < correctedReadings[u].Length; force++)
                    {
                        var row = correctedReadings[u][force].Select(Text).ToList();
                        if (includeRawReadings)
                        {
                            row.Add("");
                            row.AddRange(appliedLoadsAndRawReadings[u][force].Select(Text));
                        }
                        rows.Add(row);
                    }
                    workbook.WriteCells(sheets[u], rows, 1, 1);
                }
            }
        }

        private static string Text(double value) => value.ToString("R", CultureInfo.InvariantCulture);
    }
}
