/*
 * Describes export file formats: each format has a filter, a file extension, a file-type number, a
 * bit depth, and an array of sub-formats with their own filter, type and a quality flag.
 */
namespace MonetData.Struct
{
    /// <summary>
    /// Export Sub format information
    /// </summary>
    public class Monet_export_sub_format_info
    {
        public string SubFilter { get; set; }

        public long lFileType { get; set; }

        public bool bQfactor { get; set; }
    }

    /// <summary>
    /// Export format information
    /// </summary>
    public class Monet_export_format_info
    {
        /// <summary>
        /// Both names hold 10, so a file type of 10 matches either of them.
        /// </summary>
        public static int FILE_JPEG = 10;
        public static int FILE_JFIF = 10;
        public string Filter { get; set; }

        public string FilterFileExt { get; set; }

        public long lFileType { get; set; }

        public long lBitsPerPixel { get; set; }

        public Monet_export_sub_format_info[] ArraySubformatInfo { get; set; }
    }
}
