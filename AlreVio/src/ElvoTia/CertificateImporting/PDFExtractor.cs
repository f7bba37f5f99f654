using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UglyToad.PdfPig;

namespace CertificateImporting
{
    /// <summary>A certificate that could not be read, or holds no full set of coefficients.</summary>
    public class PDFExtractionException : Exception
    {
        public PDFExtractionException(string message) : base(message) { }
        public PDFExtractionException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// Reads a load cell's calibration certificate (PDF, over PdfPig): its serial number, the load
    /// unit its coefficients are given in, and the coefficients A0–A5 (load to response) and
    /// B0–B5 (response to load), written as "A0 = 1.2345E-04" or "A0: ..." in the certificate's text.
    /// </summary>
    public static class PDFExtractor
    {
        private static readonly Regex Coefficient = new Regex(@"\b([AB])\s*([0-5])\s*[=:]?\s*([-+]?(?:\d+\.?\d*|\.\d+)(?:[eE]\s*[-+]?\s*\d+)?)");
        private static readonly Regex Serial = new Regex(@"Serial\s*(?:Number|No\.?|#)?\s*[:=]?\s*([A-Za-z0-9\-_/]+)", RegexOptions.IgnoreCase);
        private static readonly Regex Units = new Regex(@"Units?\s*[:=]?\s*\(?\s*([A-Za-z]+)\s*\)?", RegexOptions.IgnoreCase);

        public static Task<(string SerialNumber, string Units, List<string> ACoefficients, List<string> BCoefficients)> ParsePDF(string path) =>
            Task.Run(() => Parse(ReadText(path)));

        private static string ReadText(string path)
        {
            try
            {
                var text = new StringBuilder();
                using (var document = PdfDocument.Open(path))
                    foreach (var page in document.GetPages())
                        text.AppendLine(string.Join(" ", page.GetWords().Select(w => w.Text)));
                return text.ToString();
            }
            catch (Exception ex)
            {
                throw new PDFExtractionException("Not a readable PDF: " + ex.Message, ex);
            }
        }

        private static (string, string, List<string>, List<string>) Parse(string text)
        {
            var a = new string[6];
            var b = new string[6];
            foreach (Match m in Coefficient.Matches(text))
            {
                var target = m.Groups[1].Value == "A" ? a : b;
                int index = int.Parse(m.Groups[2].Value);
                if (target[index] == null) target[index] = Regex.Replace(m.Groups[3].Value, @"\s", "");
            }
            if (a.Concat(b).Any(x => x == null))
                throw new PDFExtractionException("Certificate does not give all coefficients A0-A5 and B0-B5");
            var units = Units.Match(text);
            if (!units.Success || !Helpers.UnitsHelpers.Units.Any(u => u.UnitName == units.Groups[1].Value))
                throw new PDFExtractionException("Certificate does not name a known load unit");
            var serial = Serial.Match(text);
            return (serial.Success ? serial.Groups[1].Value : "", units.Groups[1].Value, a.ToList(), b.ToList());
        }
    }
}
