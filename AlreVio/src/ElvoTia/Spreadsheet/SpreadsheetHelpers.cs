using System.Collections.Generic;

namespace SpreadsheetFunctions
{
    /// <summary>The spreadsheet template export: a workbook's sheets, and data written into one of them.</summary>
    public static class SpreadsheetHelpers
    {
        public static List<string> GetSheetNames(string path)
        {
            using (var workbook = new Spreadsheet.Spreadsheet(path, false))
                return workbook.GetSheetNames();
        }

        /// <summary>Writes the rows into the sheet of the workbook at path, the first value at (Column, Row), both 1-based.</summary>
        public static void WriteToSpreadsheet(List<List<string>> data, string path, string sheetName, (int Column, int Row) start)
        {
            using (var workbook = new Spreadsheet.Spreadsheet(path, true))
                workbook.WriteCells(sheetName, data, start.Column, start.Row);
        }
    }
}
