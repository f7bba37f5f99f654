/*
 * Draws a selection overlay on top of an adorned element using two Path children: a sky-blue
 * stroked outline and a half-opaque black mask. Subclasses supply the geometry for these paths and
 * override the virtual hooks. StartSelection captures the mouse, so that the MouseMove and MouseUp
 * handlers wired in the constructor keep firing while the pointer is outside the adorner. Every
 * mouse move raises SelectionUpdated. Mouse up releases the capture and raises SelectionEnded.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Point = System.Windows.Point;

namespace Telranix.PhotoEffectUILib.Adorners
{
    public class BaseAdorner : Adorner
    {
        #region routed events
        /// <summary>
        /// Both routed events bubble up from the adorner, so an ancestor can listen once for every
        /// adorner below it.
        /// </summary>
        public static readonly RoutedEvent SelectionEndedEvent = EventManager.RegisterRoutedEvent("SelectionEnded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(BaseAdorner));
        public event RoutedEventHandler SelectionEnded
        {
            add { AddHandler(SelectionEndedEvent, value); }
            remove { RemoveHandler(SelectionEndedEvent, value); }
        }
        public static readonly RoutedEvent SelectionUpdatedEvent = EventManager.RegisterRoutedEvent("SelectionUpdated", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(BaseAdorner));
        public event RoutedEventHandler SelectionUpdated
        {
            add { AddHandler(SelectionUpdatedEvent, value); }
            remove { RemoveHandler(SelectionUpdatedEvent, value); }
        }
        #endregion
        protected Path _path;
        protected Path _maskPath;
        /// <summary>
        /// The count is fixed at 2 and matches the two AddVisualChild calls in the constructor.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return 2;}
        }

        protected override Visual GetVisualChild(int index)
        {
            // Index 1 is the mask and every other index is the outline. Children render in index
            // order, so the mask is drawn over the outline.
            return index == 1 ? _maskPath : _path;
        }

        public Path DrawingPath
        {
            get { return _path; }
        }
        public Path MaskPath
        {
            get { return _maskPath; }
        }
        public BaseAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            _path = new Path();
            _path.StrokeThickness = 2;
            _path.Stroke = Brushes.SkyBlue;
            AddVisualChild(_path);

            _maskPath = new Path();
            _maskPath.StrokeThickness = 0;
            _maskPath.Fill = Brushes.Black;
            _maskPath.Opacity = .5;
            // With hit testing off, the mask never takes mouse input meant for the adorner beneath
            // it.
            _maskPath.IsHitTestVisible = false;
            AddVisualChild(_maskPath);

            // These handlers are wired once, here. UpdateSelection is virtual, so an override in a
            // subclass is what runs on each move.
            MouseMove += UpdateSelection;
            MouseUp += EndSelection;
        }

        protected override Size ArrangeOverride(Size size)
        {
            var size2 = base.ArrangeOverride(size);
            var child = (UIElement)GetVisualChild(0);
            // Both children are arranged at the origin with the full size, so their geometries
            // share the adorned element's coordinate space.
            child.Arrange(new Rect(new Point(), size2));

            var child2 = (UIElement)GetVisualChild(1);
            child2.Arrange(new Rect(new Point(), size2));
            return size2;
        }

        #region virtual methods for sub-classes to use
        public virtual void SetAnchor(Point anchor)
        {
        }
        public virtual void Reset()
        {
        }
        public virtual void Resize(double xRatio, double yRatio)
        {
        }
        public virtual void StartSelection(Point anchorPoint)
        {
            // The capture makes MouseMove and MouseUp keep arriving after the pointer leaves the
            // adorner. EndSelection releases it.
            CaptureMouse();
            if (_path.Visibility != Visibility.Visible)
                _path.Visibility = Visibility.Visible;
        }
        public virtual void UpdateAnchor(Point anchorPoint)
        {
        }
        public virtual void UpdateSelection(object sender, MouseEventArgs e)
        {
            // This is raised on every move, whether or not a button is pressed or the mouse is
            // captured.
            RaiseEvent(new RoutedEventArgs(SelectionUpdatedEvent));
        }
        protected virtual void EndSelection(object sender, MouseButtonEventArgs e)
        {
            ReleaseMouseCapture();
            RaiseEvent(new RoutedEventArgs(SelectionEndedEvent));
        }
        #endregion
    }
}
