namespace MonetData.ObjectProperty.PropertyStruct
{
    /// <summary>
    /// Colour settings for a text object; TitleText creates one by default.
    /// </summary>
    public class ColorEffect
    {
        /// <summary>
        /// 顏色效果 識別地 
        /// </summary>
        public string ColorEffectID { get; set; }

        /// <summary>
        /// 反向顏色
        /// </summary>
        public bool IsReverseColors { get; set; }

        /// <summary>
        /// background是否填滿
        /// </summary>        
        public bool IsFillBackground { get; set; }

        /// <summary>
        /// 亮度
        /// </summary>        
        public int Lightness { get; set; }
    }
}
