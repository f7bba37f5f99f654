namespace MonetData.ObjectProperty.PropertyStruct
{
    /// <summary>
    /// SpecialEffect相關的資料
    /// </summary>
    public class CustomSpecialEffect
    {
        /// <summary>
        /// FxID
        /// </summary>
        public string SpecialFxID { get; set; }

        /// <summary>
        /// 目前數值 0
        /// </summary>
        public int VariantZero { get; set; }

        /// <summary>
        /// 目前數值 1
        /// </summary>
        public int VariantOne { get; set; }

        /// <summary>
        /// 目前數值 2
        /// </summary>
        public int VariantTwo { get; set; }

        /// <summary>
        /// 目前數值 3
        /// </summary>        
        public int VariantThree { get; set; }
    }
}
