namespace MonetData.ObjectProperty.PropertyStruct
{
    /// <summary>
    /// Raster承載的資訊
    /// </summary>
    public class RasterEffect
    {
        /// <summary>
        /// RasterID
        /// </summary>
        public string RasterEffectID { get; set; }

        /// <summary>
        /// 亮度
        /// </summary>        
        public int Brightness { get; set; }

        /// <summary>
        /// 對比
        /// </summary>        
        public int Contrast { get; set; }

        /// <summary>
        /// Histo對比
        /// </summary>
        public int HistoContrast { get; set; }

        /// <summary>
        /// 色調
        /// </summary>        
        public int Hue { get; set; }

        /// <summary>
        /// 飽和度
        /// </summary>        
        public int Saturation { get; set; }

        /// <summary>
        /// Gamma
        /// </summary>        
        public int Gamma { get; set; }

        /// <summary>
        /// Solarize
        /// </summary>        
        public int Solarize { get; set; }

        /// <summary>
        /// 海報thumbgui
        /// </summary>        
        public int Posterize { get; set; }

        /// <summary>
        /// 馬賽克
        /// </summary>        
        public int Mosaic { get; set; }

        /// <summary>
        /// 低輝度
        /// </summary>        
        public int LowIntensity { get; set; }

        /// <summary>
        /// 高輝度
        /// </summary>        
        public int HighIntensity { get; set; }

        /// <summary>
        /// Stretch輝度
        /// </summary>                
        public int StretchIntensity { get; set; }
    }
}
