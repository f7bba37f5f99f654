namespace MonetData.ObjectProperty.PropertyStruct
{
    /// <summary>
    /// 2d的effect相關資訊
    /// </summary>
    public class ShapeEffect2D
    {
        /// <summary>
        /// ShapeEffcetID
        /// </summary>
        public string ShapeEffectID2D { get; set; }
    }
}
