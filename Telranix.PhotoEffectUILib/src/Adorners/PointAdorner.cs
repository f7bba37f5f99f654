/*
 * Shows a draggable crosshair marker: a circle of radius 12 crossed by a vertical and a horizontal
 * line through its center. The center starts in the middle of the adorned element, follows the
 * mouse while the left button is held, and is scaled by Resize. Every change rebuilds the whole
 * geometry from _center.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Telranix.PhotoEffectUILib.Adorners
{
    class PointAdorner : BaseAdorner
    {
        private Point _center; 
        private double _radius;
        public Point Center
        {
            get { return _center; }
        }
        private PathGeometry _pathGeometry;
        public PointAdorner(UIElement adornedElement) : base(adornedElement)
        {
            _pathGeometry = new PathGeometry();
            _path.Data = _pathGeometry;
            _radius = 12;
            _path.StrokeThickness = 2;
            // Reset only positions _center, and UpdateGeometry then draws it. For a 400x300
            // element the center is (200,150), and the horizontal bar spans x 188 to 212.
            Reset();
            UpdateGeometry();
        }
        private void UpdateGeometry()
        {
            _pathGeometry.Clear();
            _pathGeometry.AddGeometry(new EllipseGeometry(_center, _radius, _radius));
            _pathGeometry.AddGeometry(new LineGeometry(new Point(_center.X, _center.Y - _radius), new Point(_center.X, _center.Y + _radius)));
            _pathGeometry.AddGeometry(new LineGeometry(new Point(_center.X - _radius, _center.Y), new Point(_center.X + _radius, _center.Y)));
        }
        public override void StartSelection(Point anchorPoint)
        {
            _center = anchorPoint;
            UpdateGeometry();
            base.StartSelection(anchorPoint);
        }
        public override void UpdateSelection(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // The position is measured relative to AdornedElement, the same space Reset uses.
                _center = e.GetPosition(AdornedElement);
                UpdateGeometry();
            }
            base.UpdateSelection(sender, e);
        }
        public override void Reset()
        {
            // This only moves the stored center and does not redraw. The crosshair follows on the
            // next StartSelection, move or Resize. If the element has not been laid out yet,
            // RenderSize is zero and the center becomes (0,0).
            _center.X = AdornedElement.RenderSize.Width / 2;
            _center.Y = AdornedElement.RenderSize.Height / 2;            
        }
        public override void Resize(double xRatio, double yRatio)
        {
            // Only the center is scaled; the radius stays 12. For example, center (200,150) with
            // ratios 0.5 and 2 becomes (100,300).
            _center.X *= xRatio;
            _center.Y *= yRatio;
            UpdateGeometry();
        }
    }
}
