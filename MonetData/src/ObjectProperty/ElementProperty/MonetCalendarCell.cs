/*
 * Describes one calendar cell: its subtype, date, text and text style, and an optional graphic.
 * The constructor creates the TextStyle and the CellGraphicStyle so that both are non-null on a
 * new cell, while CellText starts null.
 */
using MonetData.Enum;
using MonetData.Event;
using MonetData.ObjectProperty.Base;
using System;
using MonetData.Struct;
using System.Windows;
using static MonetData.ObjectProperty.ElementProperty.MonetCalendar;

namespace MonetData.ObjectProperty.ElementProperty
{
    public class MonetCalendarCell : ObjectPropertyBase
    {
        public MonetCalendarCell()
            : base()
        {
            TextStyle = new TextStyle();
            GraphicStyle = new CellGraphicStyle();
        }

        public CalendarSubType CalendarType { get; set; }
        
        public DateTime CellDate { get; set; }
        
        public TextStyle TextStyle { get; set; }

        public CellGraphicStyle GraphicStyle { get; set; }

        public string CellText { get; set; }

        /// <summary>
        /// A mutable class with public fields. IsGraphic starts false, both alignments start at
        /// their enum defaults and ImageType starts at 0. Size and ImageAEXPath start at 0 and
        /// null.
        /// </summary>
        public class CellGraphicStyle
        {
            public bool IsGraphic = false;
            public float Size;
            public TblHorizontalAlignment HoriAlign = default(TblHorizontalAlignment);
            public TblVerticalAlignment VertAlign = default(TblVerticalAlignment);
            public string ImageAEXPath;
            public short ImageType = 0;
        }
    }
}
