namespace BrowserUtil
{
    /// <summary>
    /// Raised when the total size of the scroll view changes.
    /// </summary>
    public delegate void OnScrollViewSizeChanged();

    public interface IScrollableSubject
    {
        /// <summary>
        /// Getter of the suject's approximalte position
        /// </summary>
        double Offset { get; }

        /// <summary>
        /// Define handler on the entire scroll view size change
        /// </summary>
        OnScrollViewSizeChanged SizeChangedHandler { set; get; }
    }
}
