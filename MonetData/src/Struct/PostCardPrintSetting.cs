/*
 * Holds postcard print options: a merge flag, a layout source string, and repeat list and count
 * values. No constructor code sets them.
 */
using MonetData.Enum;

namespace MonetData.Struct
{
    public class PostCardPrintSetting
    {
        public PostCardPrintSetting()
        {   
        }

        public bool IsMerged { get; set; }

        public string LayoutSource { get; set; }

        public int RepeatList { get; set; }

        public int RepeatCount { get; set; }
    }
}
