using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Spreadsheet
{
    /// <summary>An .xlsx workbook opened for reading its sheet names and writing cells (over DocumentFormat.OpenXml).</summary>
    public class Spreadsheet : IDisposable
    {
        private readonly SpreadsheetDocument document;

        public Spreadsheet(string path, bool editable)
        {
            document = SpreadsheetDocument.Open(path, editable);
        }

        public List<string> GetSheetNames() =>
            document.WorkbookPart.Workbook.Sheets.Elements<Sheet>().Select(s => s.Name.Value).ToList();

        /// <summary>Column letters of a 1-based column number: 1 is A, 27 is AA.</summary>
        public static string ColumnName(int column)
        {
            string name = "";
            for (; column > 0; column = (column - 1) / 26) name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }

        /// <summary>Writes the rows into the named sheet, the first value at (column, row), both 1-based. Numbers are written as numbers.</summary>
        public void WriteCells(string sheetName, List<List<string>> data, int column, int row)
        {
            var sheet = document.WorkbookPart.Workbook.Sheets.Elements<Sheet>().FirstOrDefault(s => s.Name == sheetName)
                ?? throw new ArgumentException("No sheet named " + sheetName);
            var part = (WorksheetPart)document.WorkbookPart.GetPartById(sheet.Id);
            var sheetData = part.Worksheet.GetFirstChild<SheetData>();
            for (int r = 0; r < data.Count; r++)
                for (int c = 0; c < data[r].Count; c++)
                    SetCell(sheetData, (uint)(row + r), column + c, data[r][c]);
            // formulas that read these cells are worked out again when the workbook is opened
            var calc = document.WorkbookPart.Workbook.CalculationProperties ?? document.WorkbookPart.Workbook.AppendChild(new CalculationProperties());
            calc.FullCalculationOnLoad = true;
            part.Worksheet.Save();
            document.WorkbookPart.Workbook.Save();
        }

        private static void SetCell(SheetData sheetData, uint rowIndex, int column, string value)
        {
            var row = sheetData.Elements<Row>().FirstOrDefault(r => r.RowIndex == rowIndex);
            if (row == null)
            {
                row = new Row { RowIndex = rowIndex };
                var after = sheetData.Elements<Row>().LastOrDefault(r => r.RowIndex < rowIndex);
                if (after == null) sheetData.PrependChild(row); else sheetData.InsertAfter(row, after);
            }
            string reference = ColumnName(column) + rowIndex;
            var cell = row.Elements<Cell>().FirstOrDefault(c => c.CellReference == reference);
            if (cell == null)
            {
                cell = new Cell { CellReference = reference };
                var before = row.Elements<Cell>().FirstOrDefault(c => ColumnNumber(c.CellReference) > column);
                if (before == null) row.AppendChild(cell); else row.InsertBefore(cell, before);
            }
            cell.CellFormula = null;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
            {
                cell.DataType = null;
                cell.InlineString = null;
                cell.CellValue = new CellValue(number.ToString("R", CultureInfo.InvariantCulture));
            }
            else
            {
                cell.CellValue = null;
                cell.DataType = CellValues.InlineString;
                cell.InlineString = new InlineString(new Text(value ?? ""));
            }
        }

        private static int ColumnNumber(string reference)
        {
            int column = 0;
            foreach (char ch in reference.TakeWhile(char.IsLetter)) column = column * 26 + (ch - 'A' + 1);
            return column;
        }

        /// <summary>A new workbook with one empty sheet per name.</summary>
        public static void Create(string path, IEnumerable<string> sheetNames)
        {
            using (var doc = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                var workbook = doc.AddWorkbookPart();
                workbook.Workbook = new Workbook();
                var sheets = workbook.Workbook.AppendChild(new Sheets());
                uint id = 1;
                foreach (var name in sheetNames)
                {
                    var part = workbook.AddNewPart<WorksheetPart>();
                    part.Worksheet = new Worksheet(new SheetData());
                    sheets.Append(new Sheet { Id = workbook.GetIdOfPart(part), SheetId = id++, Name = name });
                }
                workbook.Workbook.Save();
            }
        }

        public void Dispose() => document.Dispose();
    }
}
