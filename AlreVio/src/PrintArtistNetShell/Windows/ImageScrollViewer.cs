using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PrintArtistNetShell.Windows
{
    /// <summary>
    /// Magnifier of the content popup: shows the zoomed image (imgMagnified) scrolled to the
    /// point where the zoom started, and follows the mouse over it.
    /// </summary>
    public class ImageScrollViewer : ScrollViewer
    {
        public readonly Image imgMagnified = new Image { Stretch = System.Windows.Media.Stretch.None };

        public ImageScrollViewer()
        {
            HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            Content = imgMagnified;
            Cursor = Cursors.Hand;

            imgMagnified.SizeChanged += delegate { ScrollToStart(); };
            MouseMove += ImageScrollViewer_MouseMove;
        }

        /// <summary>
        /// Setting it scrolls the image so the zoomed point is in view.
        /// </summary>
        public ZoomStartDetail ZoomStartDetail
        {
            get { return _zoomStartDetail; }
            set
            {
                _zoomStartDetail = value;
                ScrollToStart();
            }
        }
        private ZoomStartDetail _zoomStartDetail;

        private void ScrollToStart()
        {
            if (_zoomStartDetail == null)
            {
                return;
            }
            UpdateLayout();
            Point relative = _zoomStartDetail.RelativePoint;
            ScrollToHorizontalOffset(relative.X * ScrollableWidth);
            ScrollToVerticalOffset(relative.Y * ScrollableHeight);
        }

        private void ImageScrollViewer_MouseMove(object sender, MouseEventArgs e)
        {
            Point pos = e.GetPosition(this);
            if (ViewportWidth > 0 && ViewportHeight > 0)
            {
                ScrollToHorizontalOffset(pos.X / ViewportWidth * ScrollableWidth);
                ScrollToVerticalOffset(pos.Y / ViewportHeight * ScrollableHeight);
            }
        }
    }
}
