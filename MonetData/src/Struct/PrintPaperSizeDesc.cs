/*
 * Describes one printable paper size: an id, a paper code, a name, a height and a width, and extra
 * data that is kept only for special papers.
 */
namespace MonetData.Struct
{
    /// <summary>
    /// 列印時所用的資訊
    /// </summary>
    public class PrintPaperSizeDesc
    {
        public PrintPaperSizeDesc(int id, short paperSize,
                                  string name, double height, double width,
                                  bool isSpecialPaper, object specialData)
        {
            IdentifyID = id;
            PaperSize = paperSize;
            Name = name;
            Height = height;
            Width = width;
            IsSpecialPaper = isSpecialPaper;
            // When isSpecialPaper is false, specialData is dropped and SpecialData is left null,
            // so callers can test it only for special papers.
            if (IsSpecialPaper)
                SpecialData = specialData;
            else
                SpecialData = null;
        }

        /// <summary>
        /// These values match the Win32 DEVMODE paper codes for a user-defined size (256) and
        /// Letter (1).
        /// </summary>
        public const int DMPAPER_USER = 256;
        public const int DMPAPER_LETTER = 1;

        public int IdentifyID { get; set; }

        /// <summary>
        /// 紙的種類
        /// </summary>        
        public short PaperSize { get; set; }

        public string Name { get; set; }

        public double Height { get; set; }

        public double Width { get; set; }

        public bool IsSpecialPaper { get; set; }

        public object SpecialData { get; set; }
    }
}
