/*
 * Supplies the fixed set of nine graphic positions on a three-by-three grid for the cell dialog's
 * position list. Each position holds a horizontal and a vertical alignment, plus normal and
 * selected images taken from application resources. The array is built lazily on the first call to
 * GetList and cached in a static field, so every caller gets the same instances.
 */
namespace PAShell.Calendar
{
    using MonetData.ObjectProperty.ElementProperty;
    using System;
    using System.Windows;
    using System.Windows.Media;

    public class GraphicPosition
    {
        private static GraphicPosition[] graphicPosition = null;
        /// <summary>
        /// The nine resource keys, row by row from top to bottom and left to right within each row.
        /// A selected image is looked up under the same key with "_Selected" appended.
        /// </summary>
        private static string[] bitmapKey = new string[] { "GraphicAlignLT", "GraphicAlignCT", "GraphicAlignRT", "GraphicAlignLM", "GraphicAlignCM", "GraphicAlignRM", "GraphicAlignLB", "GraphicAlignCB", "GraphicAlignRB" };
        private static MonetCalendar.TblHorizontalAlignment[] horiEnums = new MonetCalendar.TblHorizontalAlignment[] { MonetCalendar.TblHorizontalAlignment.Left, MonetCalendar.TblHorizontalAlignment.Center, MonetCalendar.TblHorizontalAlignment.Right };
        private static MonetCalendar.TblVerticalAlignment[] vertEnums = new MonetCalendar.TblVerticalAlignment[] { MonetCalendar.TblVerticalAlignment.Top, MonetCalendar.TblVerticalAlignment.Center, MonetCalendar.TblVerticalAlignment.Bottom };

        public ImageSource Bitmap { get; set; }

        public static GraphicPosition[] GetList()
        {
            if (graphicPosition == null)
            {
                // Index i maps to column i % 3 and row i / 3. For example, i = 5 gives
                // horiEnums[2] (Right), vertEnums[1] (Center) and the key "GraphicAlignRM".
                graphicPosition = new GraphicPosition[9];
                for (int i = 0; i < 9; i++)
                {
                    graphicPosition[i] = new GraphicPosition();
                    graphicPosition[i].Index = i;
                    graphicPosition[i].HoriAlign = horiEnums[i % 3];
                    graphicPosition[i].VertAlign = vertEnums[i / 3];
                    // Requires Application.Current and its resources to exist on first use. A
                    // missing key gives a null image, because of the as cast.
                    graphicPosition[i].Bitmap = Application.Current.FindResource(bitmapKey[i]) as ImageSource;
                    graphicPosition[i].SelectedBitmap = Application.Current.FindResource(bitmapKey[i] + "_Selected") as ImageSource;
                }
            }
            return graphicPosition;
        }

        public override string ToString()
        {
            // Any text display of a position shows "#", because the list draws positions from
            // their images.
            return "#";
        }

        public MonetCalendar.TblHorizontalAlignment HoriAlign { get; private set; }

        public int Index { get; private set; }

        public ImageSource SelectedBitmap { get; set; }

        public MonetCalendar.TblVerticalAlignment VertAlign { get; private set; }
    }
}
