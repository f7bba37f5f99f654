namespace MonetData.Struct
{
    /// <summary>
    /// 管理印表紙的尺寸
    /// </summary>
    public class CanvasDimensions
    {
        /// <summary>
        /// 紙的寬
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// 紙的高
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// the left margin
        /// </summary>
        public double LeftMargin { get; set; }

        /// <summary>
        /// the right margin
        /// </summary>
        public double RightMargin { get; set; }

        /// <summary>
        /// the top margin
        /// </summary>
        public double TopMargin { get; set; }

        /// <summary>
        /// the bottom margin
        /// </summary>
        public double BottomMargin { get; set; }

        /// <summary>
        /// Copies all six values. Being doubles, they stay independent of the source.
        /// </summary>
        public CanvasDimensions Clone()
        {
            CanvasDimensions nfdDimens = new CanvasDimensions();
            nfdDimens.Width = this.Width;
            nfdDimens.Height = this.Height;
            nfdDimens.LeftMargin = this.LeftMargin;
            nfdDimens.RightMargin = this.RightMargin;
            nfdDimens.TopMargin = this.TopMargin;
            nfdDimens.BottomMargin = this.BottomMargin;
            return nfdDimens;
        }

        /// <summary>
        /// Quick way to determine if the CanvasDimensions object has the same
        /// values as another struct.
        /// </summary>
        public bool SameTo(CanvasDimensions dimensions)
        {
            // Exact comparison of doubles. A null argument throws.
            bool SameDimens = true;

            SameDimens &= (dimensions.Width == this.Width);
            SameDimens &= (dimensions.Height == this.Height);
            SameDimens &= (dimensions.LeftMargin == this.LeftMargin);
            SameDimens &= (dimensions.RightMargin == this.RightMargin);
            SameDimens &= (dimensions.TopMargin == this.TopMargin);
            SameDimens &= (dimensions.BottomMargin == this.BottomMargin);

            return SameDimens;
        }
    }
}
