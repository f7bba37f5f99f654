using MonetData.Enum;

namespace MonetData.Struct
{
    /// <summary>
    /// 空白模版相關的資訊
    /// </summary>
    /// <remarks>
    /// value訂-1為預設值
    /// </remarks>
    public class BlankLayoutInfo
    {
        /// <summary>
        /// -1 marks each size and margin as unset, so 0 stays a real value.
        /// </summary>
        public BlankLayoutInfo()
        {
            this.MakeBorder = false;
            // Empty string rather than null, so the layout name can be read without a null check.
            this.LayoutSource = "";
            this.tlItemWidth = -1;
            this.tlItemHeight = -1;
            this.tlHorizontalSpacing = -1;
            this.tlVerticalSpacing = -1;
            this.tlMarginTop = -1;
            this.tlMarginLeft = -1;
            this.tlMarginBottom = -1;
            this.tlMarginRight = -1;
        }

        /// <summary>
        /// 是否要寫邊界
        /// </summary>
        public bool MakeBorder { get; set; }

        /// <summary>
        /// 指定要用哪個模版
        /// </summary>
        public string LayoutSource { get; set; }

        /// <summary>
        /// 模板包寬度
        /// </summary>
        public int tlItemWidth{ get; set; }

        /// <summary>
        /// 模板項高度
        /// </summary>
        public int tlItemHeight{ get; set; }

        /// <summary>
        /// 水平模版間隔
        /// </summary>
        public int tlHorizontalSpacing{ get; set; }

        /// <summary>
        /// 模板垂直間隔
        /// </summary>
        public int tlVerticalSpacing{ get; set; }

        /// <summary>
        /// 模板上方邊緣空白寬度
        /// </summary>
        public int tlMarginTop{ get; set; }

        /// <summary>
        /// 模板左方邊緣空白寬度
        /// </summary>
        public int tlMarginLeft{ get; set; }

        /// <summary>
        /// 模板下方邊緣空白寬度
        /// </summary>
        public int tlMarginBottom{ get; set; }

        /// <summary>
        /// 模板右邊
        /// </summary>
        public int tlMarginRight{ get; set; }
    }
}
