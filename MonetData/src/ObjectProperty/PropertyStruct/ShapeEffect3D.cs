namespace MonetData.ObjectProperty.PropertyStruct
{
    /// <summary>
    /// 3d特殊效果數值
    /// </summary>
    public class ShapeEffect3D
    {
        /// <summary>
        /// shapeEffect id
        /// </summary>
        public string ShapeEffectID3D { get; set; }

        /// <summary>
        ///目前數值 0
        /// </summary>
        public int Var0 { get; set; }

        /// <summary>
        ///目前數值 1
        /// </summary>
        public int Var1 { get; set; }

        /// <summary>
        ///目前數值 2
        /// </summary>
        public int Var2 { get; set; }

        /// <summary>
        ///目前數值 3
        /// </summary>        
        public int Var3 { get; set; }
    }
}
