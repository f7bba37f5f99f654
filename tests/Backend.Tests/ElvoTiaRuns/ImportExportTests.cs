using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CertificateImporting;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using SpreadsheetFunctions;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace Backend.Tests.ElvoTiaRuns
{
    public class ImportExportTests
    {
        private static string TempFile(string extension) => Path.Combine(Path.GetTempPath(), "elvotia-" + Guid.NewGuid().ToString("N") + extension);

        private static string MakePdf(params string[] lines)
        {
            var builder = new PdfDocumentBuilder();
            var font = builder.AddStandard14Font(UglyToad.PdfPig.Fonts.Standard14Fonts.Standard14Font.Helvetica);
            var page = builder.AddPage(UglyToad.PdfPig.Content.PageSize.A4);
            for (int i = 0; i < lines.Length; i++) page.AddText(lines[i], 11, new UglyToad.PdfPig.Core.PdfPoint(50, 780 - 16 * i), font);
            string path = TempFile(".pdf");
            File.WriteAllBytes(path, builder.Build());
            return path;
        }

        [Fact]
        public async Task Certificate_GivesSerialUnitsAndCoefficients()
        {
            var lines = new List<string> { "Calibration Certificate", "Serial Number: LC-4471", "Units: kN" };
            for (int i = 0; i < 6; i++) lines.Add($"A{i} = {(i + 1) * 1.5:0.0}E-0{i + 1}   B{i} = -{i + 2}.25E+0{i}");
            var (serial, units, a, b) = await PDFExtractor.ParsePDF(MakePdf(lines.ToArray()));

            Assert.Equal("LC-4471", serial);
            Assert.Equal("kN", units);
            Assert.Equal(1.5e-1, Convert.ToDouble(a[0], System.Globalization.CultureInfo.InvariantCulture), 12);
            Assert.Equal(9.0e-6, Convert.ToDouble(a[5], System.Globalization.CultureInfo.InvariantCulture), 12);
            Assert.Equal(-7.25e5, Convert.ToDouble(b[5], System.Globalization.CultureInfo.InvariantCulture), 6);
        }

        [Fact]
        public async Task NotACertificate_ThrowsPdfExtractionException()
        {
            string text = TempFile(".pdf");
            File.WriteAllText(text, "just text");
            await Assert.ThrowsAsync<PDFExtractionException>(() => PDFExtractor.ParsePDF(text));
            // a PDF without the coefficients, and one whose unit is unknown
            await Assert.ThrowsAsync<PDFExtractionException>(() => PDFExtractor.ParsePDF(MakePdf("Invoice", "Units: lbf", "A0 = 1")));
            var lines = new List<string> { "Units: furlongs" };
            for (int i = 0; i < 6; i++) lines.Add($"A{i} = 1 B{i} = 2");
            await Assert.ThrowsAsync<PDFExtractionException>(() => PDFExtractor.ParsePDF(MakePdf(lines.ToArray())));
        }

        [Fact]
        public void TemplateExport_WritesIntoTheChosenSheetAtTheChosenCell()
        {
            string path = TempFile(".xlsx");
            Spreadsheet.Spreadsheet.Create(path, new[] { "Cover", "Data" });
            Assert.Equal(new List<string> { "Cover", "Data" }, SpreadsheetHelpers.GetSheetNames(path));

            SpreadsheetHelpers.WriteToSpreadsheet(new List<List<string>> { new List<string> { "Load (lbf)", "UUT" }, new List<string> { "2000", "0.4" } },
                path, "Data", (2, 3));

            using var doc = SpreadsheetDocument.Open(path, false);
            var sheet = doc.WorkbookPart.Workbook.Sheets.Elements<Sheet>().Single(s => s.Name == "Data");
            var cells = ((WorksheetPart)doc.WorkbookPart.GetPartById(sheet.Id)).Worksheet.Descendants<Cell>().ToDictionary(c => c.CellReference.Value);
            Assert.Equal(new[] { "B3", "C3", "B4", "C4" }, cells.Keys);
            Assert.Equal("Load (lbf)", cells["B3"].InlineString.InnerText);
            Assert.Equal("2000", cells["B4"].CellValue.Text);
            Assert.Null(cells["C4"].DataType);
        }
    }
}
