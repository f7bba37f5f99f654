/*
 * Identifies a shape frame by integer ID and holds an optional BitmapSource icon, which the
 * constructor sets to null.
 */
using MonetData.Enum;
using System.Windows.Media.Imaging;

namespace MonetData.Struct
{
    public class ShapeFrameDesc
    {
        public ShapeFrameDesc(int id)
        {
            ID = id;
            ClientIcon = null;
        }
        public int ID { get; set; }
        
        public BitmapSource ClientIcon { get; set; }
    }
}
