/*
 * Draws a rectangular selection with an inscribed ellipse over the adorned element, plus four
 * corner thumbs that resize it. The selection's corners are held in four doubles. StartSelection
 * sets the top-left corner and UpdateGeometry sets the bottom-right. Each thumb's DragDelta
 * handler moves two corner values, rebuilds the inherited rectangle _geometry and the ellipse
 * _pathGeometry from one Rect, then re-runs ArrangeOverride so the thumbs follow. Resize and
 * MoveGeometry scale or shift the corners and the ellipse together, keeping the shapes aligned.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Telranix.PhotoEffectLibrary;

namespace Telranix.PhotoEffectUILib.Adorners
{
    internal class ResizingAdorner : RubberSelector
    {
        /// <summary>
        /// Each corner handle moves the two coordinates its position names, so topRight changes
        /// bottomRightX and topLeftY.
        /// </summary>
        private readonly Thumb topLeft, topRight, bottomLeft, bottomRight;
        /// <summary>
        /// Selection corners in adorner coordinates; after a thumb drag each bottom-right value is
        /// at or past its top-left value.
        /// </summary>
        private double topLeftX, topLeftY, bottomRightX, bottomRightY;
        /// <summary>
        /// Last size passed to ArrangeOverride, kept so the drag handlers can re-arrange the thumbs
        /// without waiting for a layout pass.
        /// </summary>
        private Size _finalsize;
        protected Path _pathEllipse;
        protected PathGeometry _pathGeometry;

        public ResizingAdorner(UIElement adornedElement) : base(adornedElement)
        {
            IsSupportMoveSelection = true;
            IsFillSelection = true;

            // The field is passed by ref so the helper can assign these readonly fields, which C#
            // permits only from inside the constructor.
            BuildAdornerCorner(ref topLeft, Cursors.SizeNWSE);
            BuildAdornerCorner(ref topRight, Cursors.SizeNESW);
            BuildAdornerCorner(ref bottomLeft, Cursors.SizeNESW);
            BuildAdornerCorner(ref bottomRight, Cursors.SizeNWSE);

            UpdateThumbVisibility(Visibility.Collapsed);

            bottomLeft.DragDelta += HandleBottomLeft;
            bottomRight.DragDelta += HandleBottomRight;
            topLeft.DragDelta += HandleTopLeft;
            topRight.DragDelta += HandleTopRight;

            bottomRight.MouseMove += Thumb_MouseMove;
            topLeft.MouseMove += Thumb_MouseMove;
            bottomLeft.MouseMove += Thumb_MouseMove;
            topRight.MouseMove += Thumb_MouseMove;
             
            // The ellipse outline becomes visual child index 6, which GetVisualChild and the
            // Arrange call in ArrangeOverride both rely on.
            _pathEllipse = new Path();
            _pathEllipse.StrokeThickness = 2;
            _pathEllipse.Stroke = Brushes.SkyBlue;
            AddVisualChild(_pathEllipse);

            _pathGeometry = new PathGeometry();
            _pathEllipse.Data = _pathGeometry;
         }       

        private void BuildAdornerCorner(ref Thumb cornerThumb, Cursor customizedCursor)
        {
            // A thumb that already exists is left alone, so a repeated call adds no second visual
            // child.
            if (cornerThumb != null)
                return;

            cornerThumb = new Thumb { Cursor = customizedCursor, Height = 10, Width = 10, Opacity = 0.40, Background = new SolidColorBrush(Colors.MediumBlue) };
            AddVisualChild(cornerThumb);
        }
        
        /// <summary>
        /// Marking the event handled stops the bubbling MouseMove from reaching handlers further up
        /// the tree while the pointer is over a thumb.
        /// </summary>
        private void Thumb_MouseMove(object sender, MouseEventArgs e)
        {
            e.Handled = true ; 
        }

        private void HandleTopRight(object sender, DragDeltaEventArgs args)
        {
            var she = AdornedElement as FrameworkElement;
            Thumb cornerThumb = sender as Thumb;

            // Nothing moves unless the adorned element is a FrameworkElement and the sender is a
            // Thumb.
            if (she == null || cornerThumb == null)
                return;

            bottomRightX += args.HorizontalChange;
            topLeftY += args.VerticalChange;

            // The dragged side collapses to zero instead of going negative, which Rect's
            // constructor would reject. For example, with topLeftX 10 and bottomRightX 12, a drag
            // of -5 gives 7; the difference is below 1, so bottomRightX becomes 10 and the width
            // becomes 0.
            if ((bottomRightX - topLeftX) < 1)
                bottomRightX = topLeftX;

            if ((bottomRightY - topLeftY) < 1)
                topLeftY = bottomRightY;

            // Both geometries are cleared and rebuilt from the same Rect, so the rectangle and the
            // ellipse match.
            _geometry.Clear();
            _pathGeometry.Clear();

            {
                Rect newrect = new Rect(topLeftX, topLeftY, bottomRightX - topLeftX, bottomRightY - topLeftY);
                _geometry.AddGeometry(new RectangleGeometry(newrect));
                _pathGeometry.AddGeometry(new EllipseGeometry(newrect));
            }

            // Called directly rather than through layout so the thumbs move at once; _finalsize is
            // zero until the first layout pass has run.
            ArrangeOverride(_finalsize);
        }

        private void HandleTopLeft(object sender, DragDeltaEventArgs args)
        {
            var she = AdornedElement as FrameworkElement;
            Thumb cornerThumb = sender as Thumb;

            if (she == null || cornerThumb == null)
                return;

            topLeftX += args.HorizontalChange;
            topLeftY += args.VerticalChange;

            if ((bottomRightX - topLeftX) < 1)
                topLeftX = bottomRightX;

            if ((bottomRightY - topLeftY) < 1)
                topLeftY = bottomRightY;

            _geometry.Clear();
            _pathGeometry.Clear();

            {
                Rect newrect = new Rect(topLeftX, topLeftY, bottomRightX - topLeftX, bottomRightY - topLeftY);
                _geometry.AddGeometry(new RectangleGeometry(newrect));
                _pathGeometry.AddGeometry(new EllipseGeometry(newrect));
            }  

            ArrangeOverride(_finalsize);
        }

        private void HandleBottomRight(object sender, DragDeltaEventArgs args)
        {
            var she = AdornedElement as FrameworkElement;
            Thumb cornerThumb = sender as Thumb;

            if (she == null || cornerThumb == null)
                return;

            bottomRightX += args.HorizontalChange;
            bottomRightY += args.VerticalChange;

            if ((bottomRightX - topLeftX) < 1)
                bottomRightX = topLeftX;

            if ((bottomRightY - topLeftY) < 1)
                bottomRightY = topLeftY;

            _geometry.Clear();
            _pathGeometry.Clear();

            {
                Rect newrect = new Rect(topLeftX, topLeftY, bottomRightX - topLeftX, bottomRightY - topLeftY);
                _geometry.AddGeometry(new RectangleGeometry(newrect));
                _pathGeometry.AddGeometry(new EllipseGeometry(newrect));
            } 

            ArrangeOverride(_finalsize);
        }

        private void HandleBottomLeft(object sender, DragDeltaEventArgs args)
        {
            var she = AdornedElement as FrameworkElement;
            Thumb cornerThumb = sender as Thumb;

            if (she == null || cornerThumb == null)
                return;

            topLeftX += args.HorizontalChange;
            bottomRightY += args.VerticalChange;

            if ((bottomRightX - topLeftX) < 1)
                topLeftX = bottomRightX;

            if ((bottomRightY - topLeftY) < 1)
                bottomRightY = topLeftY;

            _geometry.Clear();
            _pathGeometry.Clear();

            {
                Rect newrect = new Rect(topLeftX, topLeftY, bottomRightX - topLeftX, bottomRightY - topLeftY);
                _geometry.AddGeometry(new RectangleGeometry(newrect));
                _pathGeometry.AddGeometry(new EllipseGeometry(newrect));
            } 

            ArrangeOverride(_finalsize);
        }

        public override void Resize(double xRatio, double yRatio)
        {
            base.Resize(xRatio, yRatio);
            // An empty ellipse geometry, as exists before the first drag, is left untransformed.
            if (!_pathGeometry.IsEmpty())
            {
                Matrix transform = new Matrix();
                // Scaling about the origin matches the corner multiplication below; for example,
                // xRatio 2 moves topLeftX from 15 to 30.
                transform.ScaleAt(xRatio, yRatio, 0, 0);
                MathUtility.TranslateGeometry(ref _pathGeometry, transform);
            } 

            topLeftX *= xRatio;
            topLeftY *= yRatio;
            bottomRightX *= xRatio;
            bottomRightY *= yRatio;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            base.ArrangeOverride(finalSize);

            ((UIElement)GetVisualChild(6)).Arrange(new Rect(new Point(), finalSize));
            _finalsize = finalSize;

            double adornerWidth = AdornedElement.DesiredSize.Width;
            double adornerHeight = AdornedElement.DesiredSize.Height;

            // Each thumb's slot starts half the adorned element's desired size before its corner
            // and is finalSize large. When the two sizes match, the slot is centred on the corner
            // and the 10x10 thumb sits in its middle. For example, with width 200 and topLeftX 30
            // the slot spans -70 to 130.
            topLeft.Arrange(new Rect(topLeftX - adornerWidth / 2, topLeftY - adornerHeight / 2, finalSize.Width, finalSize.Height));
            bottomRight.Arrange(new Rect(bottomRightX - adornerWidth / 2, bottomRightY - adornerHeight / 2, finalSize.Width, finalSize.Height));
            topRight.Arrange(new Rect(bottomRightX - adornerWidth / 2, topLeftY - adornerHeight / 2, finalSize.Width, finalSize.Height));
            bottomLeft.Arrange(new Rect(topLeftX - adornerWidth / 2, bottomRightY - adornerHeight / 2, finalSize.Width, finalSize.Height));
           
            return finalSize;
        }
        public override void StartSelection(Point anchorPoint)
        {
            base.StartSelection(anchorPoint);
            // Only the top-left corner comes from the anchor; the bottom-right keeps its old value
            // until UpdateGeometry runs.
            topLeftX = anchorPoint.X;
            topLeftY = anchorPoint.Y;
            UpdateThumbVisibility(Visibility.Collapsed);

            // The ellipse is hidden, not cleared, so the previous shape stays in _pathGeometry
            // until the next UpdateGeometry.
            _pathEllipse.Visibility = Visibility.Hidden;
        }
        protected override void MoveGeometry(Point currentPoint)
        {
            // The offsets are computed before base.MoveGeometry runs, so they use _anchorPoint as
            // it was on entry.
            double offsetX = currentPoint.X - _anchorPoint.X;
            double offsetY = currentPoint.Y - _anchorPoint.Y;

            topLeftX += offsetX;
            topLeftY += offsetY;
            bottomRightX += offsetX;
            bottomRightY += offsetY;

            Matrix transform = new Matrix();
            transform.Translate(currentPoint.X - _anchorPoint.X, currentPoint.Y - _anchorPoint.Y);
            // The ellipse is shifted by the same offset as the corners so it stays inside the
            // rectangle.
            MathUtility.TranslateGeometry(ref _pathGeometry, transform);

            base.MoveGeometry(currentPoint);
        }
        protected override void UpdateGeometry(Point currentPoint)
        {
            // Redrawing happens only when the pointer is at least 0.1 right of and below the
            // anchor. For example, a move from anchor (10,10) to (5,40) returns with no change, so
            // a selection cannot be drawn up or to the left.
            if (currentPoint.Y - _anchorPoint.Y < 0.1 || currentPoint.X - _anchorPoint.X < 0.1)
                return;
            
            _geometry.Clear();
            _pathGeometry.Clear();
            {
                var newrect = new Rect(_anchorPoint, currentPoint);
                _geometry.AddGeometry(new RectangleGeometry(newrect));
                _pathGeometry.AddGeometry(new EllipseGeometry(newrect));
            } 
            bottomRightX = currentPoint.X;
            bottomRightY = currentPoint.Y;

            UpdateThumbVisibility(Visibility.Visible);

            _pathEllipse.Visibility = Visibility.Visible;
        }
        protected override int VisualChildrenCount
        {
            // The count covers the four thumbs, the ellipse and the two inherited paths, and must
            // match the indexes GetVisualChild handles.
            get { return 7; }
        }



        protected override Visual GetVisualChild(int index)
        {
            if (index == 1)
            {
                return _maskPath;
            }
            if (index == 2)
            {
                return topRight;
            }
            if (index == 3)
            {
                return topLeft;
            }
            if (index == 4)
            {
                return bottomLeft;
            }
            if (index == 5)
            {
                return bottomRight;
            }
            if (index == 6)
            {
                return _pathEllipse;
            }

            // Index 0, and any index not listed above, returns the inherited _path.
            return _path;
        }

        private void UpdateThumbVisibility(Visibility vi)
        {
            topLeft.Visibility = vi;
            topRight.Visibility = vi;
            bottomLeft.Visibility = vi;
            bottomRight.Visibility = vi;
        }

  
    }
}
