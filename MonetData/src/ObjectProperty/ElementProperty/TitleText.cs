using System;
using System.Collections.Generic;
using MonetData.Struct;

namespace MonetData.ObjectProperty.ElementProperty
{
    /// <summary>
    /// Title Text內容
    /// </summary>
    public class TitleText : Base.ObjectPropertyBase
    {
        /// <summary>
        /// Every nested effect object and the surface list start non-null, so callers can set
        /// sub-values directly.
        /// </summary>
        public TitleText()
        {
            this.ShapeVariantion = new PropertyStruct.ShapeVariantion();
            this.ShapeEffect3D = new PropertyStruct.ShapeEffect3D();
            this.ShapeEffect2D = new PropertyStruct.ShapeEffect2D();
            this.ColorEffect = new PropertyStruct.ColorEffect();
            CustomColorSurfaceList = new List<Struct.CustomColorSurfaceDesc>();
            CustomSpecialEffect = new PropertyStruct.CustomSpecialEffect();
        }

        /// <summary>
        /// 文字內容
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 顯示Fontname
        /// </summary>
        public string FontName { get; set; }

        /// <summary>
        /// fontSize大小
        /// </summary>
        public short FontSize { get; set; }

        /// <summary>
        /// Wacky顯示
        /// </summary>
        public bool Wacky { get; set; }

        /// <summary>
        /// 傾斜顯示
        /// </summary>
        public bool Tilted { get; set; }

        /// <summary>
        /// 交錯
        /// </summary>
        public bool Staggered { get; set; }

        /// <summary>
        /// 直書顯示
        /// </summary>
        public bool Vertical { get; set; }

        /// <summary>
        /// 自動changeLine
        /// </summary>
        public bool WordWrap { get; set; }

        /// <summary>
        /// 粗體顯示
        /// </summary>
        public bool FontBold { get; set; }

        /// <summary>
        /// 斜體顯示
        /// </summary>
        public bool FontItalic { get; set; }

        /// <summary>
        /// 底線顯示
        /// </summary>
        public bool FontUnderline { get; set; }

        /// <summary>
        /// fit to frame
        /// </summary>
        public bool IsFitLetterToFrame { get; set; }

        /// <summary>
        /// set this fit the point size
        /// </summary>
        public bool IsFixedToPointSize { get; set; }

        /// <summary>
        /// 0~100 percent
        /// </summary>
        public int FontWidthPercentage { get; set; }

        /// <summary>
        /// 垂直位置
        /// </summary>
        public MonetData.Enum.VertAlignment VertAlign { get; set; }

        /// <summary>
        /// 水平位置
        /// </summary>
        public MonetData.Enum.HorzAlignment HorzAlign { get; set; }

        /// <summary>
        /// 文字間隔
        /// </summary>
        public short CharSpacing { get; set; }

        /// <summary>
        /// row 間隔
        /// </summary>
        public short LineSpacing { get; set; }

        /// <summary>
        /// 承載2d effect的容器
        /// </summary>
        public PropertyStruct.ShapeEffect2D ShapeEffect2D { get; set; }

        /// <summary>
        /// 承載3dEffect的容器
        /// </summary>
        public PropertyStruct.ShapeEffect3D ShapeEffect3D { get; set; }

        /// <summary>
        /// 承載shape的容器
        /// </summary>
        public PropertyStruct.ShapeVariantion ShapeVariantion { get; set; }

        /// <summary>
        /// 顏色效果
        /// </summary>
        public PropertyStruct.ColorEffect ColorEffect { get; set; }

        /// <summary>
        /// 自動定義顏色surface位置
        /// </summary>
        public List<CustomColorSurfaceDesc> CustomColorSurfaceList { get; set; }

        /// <summary>
        /// 承載SpecialEffect的容器
        /// </summary>
        public PropertyStruct.CustomSpecialEffect CustomSpecialEffect { get; set; }

        /// <summary>
        /// Short summary for debugging that shows only font name, size and the Wacky flag.
        /// </summary>
        public override string ToString()
        {
            return String.Format("Name:{0},Size{1},Wacky{2}...", FontName, FontSize, Wacky);
        }
    }
}
