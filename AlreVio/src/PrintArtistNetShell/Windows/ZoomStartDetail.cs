using System.Windows;

namespace PrintArtistNetShell.Windows
{
    /// <summary>
    /// Where a zoom started: the mouse point within the preview (relative to its bounds), the
    /// preview's bounds and the scale of the zoomed image against the preview.
    /// </summary>
    public class ZoomStartDetail
    {
        public ZoomStartDetail(Point mousePoint, Rect bounds, double scale)
        {
            MousePoint = mousePoint;
            Bounds = bounds;
            Scale = scale;
        }

        public Point MousePoint { get; private set; }
        public Rect Bounds { get; private set; }
        public double Scale { get; private set; }

        /// <summary>
        /// The share (0..1) of the width and height at which the mouse stood; 0.5 when the bounds
        /// are empty.
        /// </summary>
        public Point RelativePoint
        {
            get
            {
                double x = Bounds.Width > 0 ? MousePoint.X / Bounds.Width : 0.5;
                double y = Bounds.Height > 0 ? MousePoint.Y / Bounds.Height : 0.5;
                return new Point(System.Math.Max(0, System.Math.Min(1, x)), System.Math.Max(0, System.Math.Min(1, y)));
            }
        }
    }
}
