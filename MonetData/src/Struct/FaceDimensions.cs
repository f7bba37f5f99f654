namespace MonetData.Struct
{
    /// <summary>
    /// face的容量資訊
    /// </summary>
    /// <remarks>
    /// 移過來的時候暫時保留舊的ID沒改
    /// </remarks>
    public class FaceDimensions
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public FaceDimensions()
        {
            // Created up front so Clone and SameTo can use canvasProps without a null check.
            canvasProps = new CanvasDimensions();
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public FaceDimensions Clone()
        {
            // Deep copy: canvasProps is cloned, so changing the copy's canvas does not touch this
            // object.
            FaceDimensions nfdDimens = new FaceDimensions();
            nfdDimens.canvasProps = this.canvasProps.Clone();
            nfdDimens.ItemWidth = this.ItemWidth;
            nfdDimens.ItemHeight = this.ItemHeight;
            nfdDimens.HorizontalSpacing = this.HorizontalSpacing;
            nfdDimens.VerticalSpacing = this.VerticalSpacing;
            nfdDimens.ItemsAcross = this.ItemsAcross;
            nfdDimens.ItemsDown = this.ItemsDown;
            nfdDimens.DocumentWasEditable = this.DocumentWasEditable;
            nfdDimens.RegularFaces = this.RegularFaces;
            nfdDimens.NumPerCanvas = this.NumPerCanvas;
            return nfdDimens;
        }

        /// <summary>
        /// Quick way to determine if the FaceDimensions object has the same
        /// values as another struct.
        /// </summary>

        public bool SameTo(FaceDimensions dimensions)
        {
            // Every field is compared with no early exit. Doubles must match exactly, so values
            // that differ only by rounding count as different. A null argument throws.
            bool SameDimens = true;

            // The argument's canvas is the one whose SameTo runs, so its canvasProps must not be
            // null.
            SameDimens &= (dimensions.canvasProps.SameTo(this.canvasProps));
            SameDimens &= (dimensions.ItemWidth == this.ItemWidth);
            SameDimens &= (dimensions.ItemHeight == this.ItemHeight);
            SameDimens &= (dimensions.HorizontalSpacing == this.HorizontalSpacing);
            SameDimens &= (dimensions.VerticalSpacing == this.VerticalSpacing);
            SameDimens &= (dimensions.ItemsAcross == this.ItemsAcross);
            SameDimens &= (dimensions.ItemsDown == this.ItemsDown);
            SameDimens &= (dimensions.DocumentWasEditable == this.DocumentWasEditable);
            SameDimens &= (dimensions.RegularFaces == this.RegularFaces);
            SameDimens &= (dimensions.NumPerCanvas == this.NumPerCanvas);

            return SameDimens;
        }

        /// <summary>
        /// Has a public setter, so it can be set to null, which breaks Clone and SameTo.
        /// </summary>
        public CanvasDimensions canvasProps { get; set; }

        /// <summary>
        /// To support Bookmark fold
        /// Add this to all newly loaded, but recognized face capacities
        /// </summary>        
        public double ItemWidth { get; set; }

        /// <summary>
        /// ditto
        /// </summary>        
        public double ItemHeight { get; set; }

        /// <summary>
        /// ditto
        /// </summary>        
        public double HorizontalSpacing { get; set; }

        /// <summary>
        /// ditto
        /// </summary>        
        public double VerticalSpacing { get; set; }

        /// <summary>
        /// ditto
        /// </summary>        
        public int ItemsAcross { get; set; }

        /// <summary>
        /// ditto
        /// </summary>        
        public int ItemsDown { get; set; }

        /// <summary>
        /// if script is used to create documents then need to pass into
        /// the "canvas information"
        /// </summary>		
        public bool DocumentWasEditable { get; set; }

        /// <summary>
        /// true for asymetric fold
        /// </summary>        
        public bool RegularFaces { get; set; }

        /// <summary>
        /// setting 2 to 4
        /// </summary>
        /// <remarks>
        /// 當documentType是Gatefolds的時候這個值需設置為4
        /// </remarks>
        public int NumPerCanvas { get; set; }
    }
}
