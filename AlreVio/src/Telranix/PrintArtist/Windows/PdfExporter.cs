using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Telranix.PrintArtist.Windows
{
    /// <summary>
    /// Writes a PDF whose pages are JPEG pictures of the document's pages (each picture fills its
    /// page; the page size is the picture's size at the given resolution). Used by the export
    /// option dialog.
    /// </summary>
    public static class PdfExporter
    {
        /// <summary>
        /// One page per JPEG file, in order. Throws when a file is not a JPEG or can't be read.
        /// </summary>
        public static void WriteJpegPages(string pdfPath, IList<string> jpegFiles, double dpi)
        {
            if (jpegFiles == null || jpegFiles.Count == 0)
            {
                throw new ArgumentException("No page to export.", "jpegFiles");
            }

            using (FileStream stream = new FileStream(pdfPath, FileMode.Create, FileAccess.Write))
            {
                List<long> offsets = new List<long>();
                int pageCount = jpegFiles.Count;
                // Objects: 1 catalog, 2 page tree, then per page: page, contents, image.
                Write(stream, "%PDF-1.4\n%\u00E2\u00E3\u00CF\u00D3\n");

                offsets.Add(stream.Position);
                Write(stream, "1 0 obj\n<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");

                StringBuilder kids = new StringBuilder();
                for (int i = 0; i < pageCount; i++)
                {
                    kids.AppendFormat(CultureInfo.InvariantCulture, "{0} 0 R ", 3 + i * 3);
                }
                offsets.Add(stream.Position);
                Write(stream, string.Format(CultureInfo.InvariantCulture, "2 0 obj\n<< /Type /Pages /Kids [ {0}] /Count {1} >>\nendobj\n", kids, pageCount));

                for (int i = 0; i < pageCount; i++)
                {
                    byte[] jpeg = File.ReadAllBytes(jpegFiles[i]);
                    int width, height, components;
                    if (!ReadJpegSize(jpeg, out width, out height, out components))
                    {
                        throw new InvalidDataException("Not a JPEG picture: " + jpegFiles[i]);
                    }
                    double pageWidth = width * 72.0 / dpi;
                    double pageHeight = height * 72.0 / dpi;
                    int pageObj = 3 + i * 3;

                    offsets.Add(stream.Position);
                    Write(stream, string.Format(CultureInfo.InvariantCulture,
                        "{0} 0 obj\n<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {1:0.##} {2:0.##}] /Resources << /XObject << /Im{0} {4} 0 R >> >> /Contents {3} 0 R >>\nendobj\n",
                        pageObj, pageWidth, pageHeight, pageObj + 1, pageObj + 2));

                    string content = string.Format(CultureInfo.InvariantCulture, "q {0:0.##} 0 0 {1:0.##} 0 0 cm /Im{2} Do Q", pageWidth, pageHeight, pageObj);
                    offsets.Add(stream.Position);
                    Write(stream, string.Format(CultureInfo.InvariantCulture, "{0} 0 obj\n<< /Length {1} >>\nstream\n{2}\nendstream\nendobj\n", pageObj + 1, content.Length, content));

                    string colorSpace = components == 1 ? "/DeviceGray" : (components == 4 ? "/DeviceCMYK" : "/DeviceRGB");
                    offsets.Add(stream.Position);
                    Write(stream, string.Format(CultureInfo.InvariantCulture,
                        "{0} 0 obj\n<< /Type /XObject /Subtype /Image /Width {1} /Height {2} /ColorSpace {3} /BitsPerComponent 8 /Filter /DCTDecode /Length {4} >>\nstream\n",
                        pageObj + 2, width, height, colorSpace, jpeg.Length));
                    stream.Write(jpeg, 0, jpeg.Length);
                    Write(stream, "\nendstream\nendobj\n");
                }

                long xref = stream.Position;
                StringBuilder table = new StringBuilder();
                table.AppendFormat(CultureInfo.InvariantCulture, "xref\n0 {0}\n0000000000 65535 f \n", offsets.Count + 1);
                foreach (long offset in offsets)
                {
                    table.AppendFormat(CultureInfo.InvariantCulture, "{0:0000000000} 00000 n \n", offset);
                }
                table.AppendFormat(CultureInfo.InvariantCulture, "trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", offsets.Count + 1, xref);
                Write(stream, table.ToString());
            }
        }

        /// <summary>
        /// The size and colour components from a JPEG's start-of-frame marker; false when the
        /// bytes are no JPEG.
        /// </summary>
        public static bool ReadJpegSize(byte[] jpeg, out int width, out int height, out int components)
        {
            width = height = components = 0;
            if (jpeg == null || jpeg.Length < 4 || jpeg[0] != 0xFF || jpeg[1] != 0xD8)
            {
                return false;
            }

            int pos = 2;
            while (pos + 4 <= jpeg.Length)
            {
                if (jpeg[pos] != 0xFF)
                {
                    return false;
                }
                byte marker = jpeg[pos + 1];
                if (marker == 0xFF)
                {
                    pos++;
                    continue;
                }
                int length = (jpeg[pos + 2] << 8) | jpeg[pos + 3];
                // SOF0..SOF15 except DHT (C4), JPG (C8) and DAC (CC).
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    if (pos + 9 >= jpeg.Length)
                    {
                        return false;
                    }
                    height = (jpeg[pos + 5] << 8) | jpeg[pos + 6];
                    width = (jpeg[pos + 7] << 8) | jpeg[pos + 8];
                    components = jpeg[pos + 9];
                    return width > 0 && height > 0;
                }
                pos += 2 + length;
            }
            return false;
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
