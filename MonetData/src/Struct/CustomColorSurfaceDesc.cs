/*
 * Describes one colour surface as an integer id, a name and a colour, all three required by the
 * constructor and left writable afterwards.
 */
using System.Windows.Media;

namespace MonetData.Struct
{
    public class CustomColorSurfaceDesc
    {
        public CustomColorSurfaceDesc(int ID, string Name, Color Color)
		{
			IdentifyID   = ID;
			SurfaceName   = Name;
			SurfaceColor = Color;
        }

        /// <summary>
        /// 表面是數值
        /// </summary>
        public int IdentifyID { get; set; }

        /// <summary>
        /// 表面的名稱
        /// </summary>
        public string SurfaceName { get; set; }

        /// <summary>
        /// 表面的顏色
        /// </summary>
        public Color SurfaceColor { get; set; }
    }
}
