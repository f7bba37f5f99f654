/*
 * Holds one preset calendar style for display and lookup: a thumbnail image, a display name, an
 * id, a file name and a file-format id.
 */
using System.Windows.Media.Imaging;

namespace MonetData.Struct
{
    /// <summary>
    /// 預設月曆的資訊
    /// </summary>
    public class PredefinedCalendarStyle
    {
        public BitmapSource Thumbnail { get; set; }

        public string DisplayName { get; set; }

        public string ID { get; set; }

        public string FileName { get; set; }

        public string FileFormatID { get; set; }
    }
}
