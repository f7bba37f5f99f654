/*
 * Holds the formatting settings of a text block as a property object derived from
 * ObjectPropertyBase: font, frame margins, vertical alignment, a quarter-turn rotation, a color
 * effect and custom color surfaces. Only the two color members get values in the constructor, so
 * FontName starts null.
 */
using MonetData.Enum;
using MonetData.Event;
using MonetData.ObjectProperty.Base;
using MonetData.ObjectProperty.PropertyStruct;
using MonetData.Struct;
using System.Collections.Generic;

namespace MonetData.ObjectProperty.ElementProperty
{
    public class BodyText : ObjectPropertyBase
    {
        #region constructor
        public BodyText()
            : base()
        {
            ColorEffect = new ColorEffect();
            CustomColorSurfaceList = new List<CustomColorSurfaceDesc>();
        }
        #endregion

        #region public methods
        public string FontName { get; set; }

        public short FontSize { get; set; }

        public bool FontBold { get; set; }

        public bool FontItalic { get; set; }

        public bool FontUnderline { get; set; }

        public int FrameMarginLeft { get; set; }

        public int FrameMarginRight { get; set; }

        public int FrameMarginTop { get; set; }

        public int FrameMarginBottom { get; set; }

        public VertAlignment VertAlign { get; set; }

        /// <summary>
        /// Each value counts quarter turns rather than degrees; for example, Angle270 is stored as
        /// 3.
        /// </summary>
        public enum RotateAngle
        {
            Angle0 = 0,
            Angle90 = 1,
            Angle180 = 2,
            Angle270 = 3
        }

        public RotateAngle TextBlockRotateAngle { get; set; }

        public ColorEffect ColorEffect { get; set; }

        public List<CustomColorSurfaceDesc> CustomColorSurfaceList { get; set; }

        /// <summary>
        /// Includes only name, size and bold. For example, FontName "Serif", FontSize 12 and
        /// FontBold true give "Name:Serif,Size12,BoldTrue...".
        /// </summary>
        public override string ToString()
        {
            return string.Format("Name:{0},Size{1},Bold{2}...", FontName, FontSize, FontBold);
        }
        #endregion
    }
}
