// Stand-in for what the native engine keeps in one day cell of a calendar: the user's text and its
// style and size, and a picture (a file of the user's, or a graphic of the content library) with
// its size and place in the cell.
using MonetData.ObjectProperty.ElementProperty;

namespace MonetEngine
{
    internal class CalendarCellContent
    {
        public string Text;
        public MonetCalendar.TextStyle TextStyle;
        public float TextSize;
        public string GraphicFile;        // a picture file of the user's
        public string LibraryGraphic;     // a graphic of the content library
        public float GraphicSize;
        public MonetCalendar.TblHorizontalAlignment GraphicHorizontalAlignment;
        public MonetCalendar.TblVerticalAlignment GraphicVerticalAlignment;
    }
}
