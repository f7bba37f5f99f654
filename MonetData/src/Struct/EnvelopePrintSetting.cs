namespace MonetData.Struct
{
    /// <summary>
    /// Envelope print options, with custom and default sizes kept side by side.
    /// </summary>
    public class EnvelopePrintSetting
    {
        public bool IsMerged { get; set; }
        
        public string LayoutSource { get; set; }

        /// <summary>
        /// is artwork custom printing
        /// </summary>		
        public bool IsCustom { get; set; }

        /// <summary>
        /// Private with no use in this class, so it never takes part in reading or setting anything
        /// from outside.
        /// </summary>
        private bool needSwap { get; set;}
        
        /// <summary>
        /// Custom sizes sit beside defHeight and defWidth so the default can be restored.
        /// </summary>
        public double CustomHeight { get; set; }

        public double CustomWidth { get; set; }

        /// <summary>
        /// defHeight is default Height
        /// </summary>		
        public double defHeight { get; set; }

        /// <summary>
        /// defWidth is default Width
        /// </summary>		
        public double defWidth { get; set; }
    }
}
