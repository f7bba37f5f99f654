namespace MonetData.Struct
{
    public class SpecialPaperData
    {
        /// <summary>
        /// HardConstaant.PaperDataSheet.dat
        /// pypper_number是row
        /// </summary>		
        public int Paper_Number { get; set; }

        /// <summary>
        /// Paper_Name 紙名
        /// </summary>		
        public string Paper_Name { get; set; }

        /// <summary>
        /// Card1.h Card6.h 名稱
        /// </summary>		
        public string Project_Type { get; set; }

        /// <summary>
        /// Paper_Width
        /// </summary>		
        public double Paper_Width { get; set; }

        /// <summary>
        /// Paper_Height
        /// </summary>		
        public double Paper_Height { get; set; }

        /// <summary>
        /// local ID
        /// </summary>		
        public int Locale_ID { get; set; }

        /// <summary>
        /// 2:用HP 1 ,0 app 通常0
        /// </summary>		
        public int Is_Hallmark_Paper { get; set; }

        /// <summary>
        /// 1 true
        /// DEVMODE  DMPAPER_USER
        /// </summary>		
        public int DMPaperCode { get; set; }

        /// <summary>
        /// 對折信封的紙號
        /// </summary>		
        public int Half_Fold_Envelope_Paper_Number { get; set; }

        /// <summary>
        /// 四折信封的紙號
        /// </summary>		
        public int Quarter_Fold_Envelope_Paper_Number { get; set; }

        /// <summary>
        /// 是否可調整大小
        /// </summary>
        /// <remarks>
        /// use to calculate the canvas dimensions for envelope printing.
        /// 1: allow
        /// </remarks>		
        public int Is_Resizable { get; set; }
    }
}
