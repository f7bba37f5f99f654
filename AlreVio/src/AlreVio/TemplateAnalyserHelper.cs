using System;
using System.Text;
using System.Text.RegularExpressions;

namespace AlreVio
{
    /// <summary>
    /// Reads values out of the binary objects a template stores in its XML.
    /// </summary>
    public static class TemplateAnalyserHelper
    {
        private static readonly Regex FontNameProperty = new Regex(@"<fontname\b[^>]*>([^<]*)</fontname>", RegexOptions.IgnoreCase);

        /// <summary>
        /// The font name of a style's property set, from the text of its BinObj element: the
        /// property set's bytes written as hex digits (or Base64), holding the properties in the
        /// template's own form, e.g. &lt;fontname Type="String"&gt;Arial&lt;/fontname&gt;.
        /// Returns an empty string when the stream holds no font name.
        /// </summary>
        public static string GetFontNameFromStylePropSetStream(string stream)
        {
            if (string.IsNullOrEmpty(stream))
            {
                return string.Empty;
            }

            string text = DecodeStream(stream);
            Match match = FontNameProperty.Match(text);
            if (!match.Success)
            {
                return string.Empty;
            }

            return match.Groups[1].Value.Trim();
        }

        /// <summary>
        /// Hex digits or Base64 give their bytes as text (UTF-16 when it starts with a byte order
        /// mark or has a zero second byte, else UTF-8); any other text is taken as it is.
        /// </summary>
        private static string DecodeStream(string stream)
        {
            string compact = Regex.Replace(stream, @"\s+", "");
            byte[] data = null;
            if (compact.Length % 2 == 0 && Regex.IsMatch(compact, "^[0-9A-Fa-f]+$"))
            {
                data = new byte[compact.Length / 2];
                for (int i = 0; i < data.Length; ++i)
                {
                    data[i] = Convert.ToByte(compact.Substring(i * 2, 2), 16);
                }
            }
            else
            {
                try
                {
                    data = Convert.FromBase64String(compact);
                }
                catch (FormatException)
                {
                    return stream;
                }
            }

            if (data.Length >= 2 && ((data[0] == 0xFF && data[1] == 0xFE) || data[1] == 0))
            {
                return Encoding.Unicode.GetString(data).TrimStart('\uFEFF');
            }
            return Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
        }
    }
}
