/*
 * Describes one paper source by an id, a short source code and a display name, all three set by
 * the constructor.
 */
using MonetData.Enum;

namespace MonetData.Struct
{
    /// <summary>
    /// 打印用纸source相關資訊
    /// </summary>
    public class PrintPaperSourceDesc
    {
        public PrintPaperSourceDesc(int id, short paperSource,
                                  string name)
        {
            IdentifyID = id;
            PaperSource = paperSource;
            Name = name;
        }

        public int IdentifyID { get; set; }

        public short PaperSource { get; set; }

        public string Name { get; set; }
    }
}
