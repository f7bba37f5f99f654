/*
 * Tracks a selection shape drawn by mouse drag over an image viewer, and can also derive a mask
 * covering everything outside that shape. StartSelection clears the shape and enters selection
 * mode. Each UpdateSelection call with the left button down then reshapes the selection according
 * to CropType. EndSelection discards selections that are too small, closes freehand outlines and
 * leaves selection mode. After that, drags translate the existing shape instead. Callers read the
 * result either in viewer coordinates through SelectRect or scaled to bitmap pixels through
 * CropRegion.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;

using Telranix.PhotoEffectLibrary;
using Telranix.PhotoEffectUILib.Base;
using Telranix.PhotoEffectLibrary.WPFEffects;


namespace Telranix.PhotoEffectUILib.Adorners
{
    /// <summary>
    /// This is an implementation of the RubberSelector adorner.  It features visual feedback for cropping, masking, selecting
    /// an area with it's contents.
    /// </summary>
    public class RubberSelector : BaseAdorner
    {
        /// <summary>
        /// The selection in viewer coordinates; the constructor binds it to _path.Data, and most
        /// edits clear and refill it.
        /// </summary>
        protected PathGeometry _geometry;
        /// <summary>
        /// The part of the viewer outside the selection, bound to _maskPath; UpdateMask rebuilds it
        /// only while IsSupportMask is true.
        /// </summary>
        private PathGeometry _maskGeometry;
        /// <summary>
        /// Shortest allowed side of a selection's bounds, in viewer units; anything narrower or
        /// shorter counts as no selection.
        /// </summary>
        private const double MinimumCropLength = 4;

        /// <summary>
        /// The drag start point while selecting; while moving, the last pointer position, so each
        /// move applies only the step since the previous event.
        /// </summary>
        protected System.Windows.Point _anchorPoint;
        /// <summary>
        /// Used only by freehand selection, as the start of the first line.
        /// </summary>
        protected System.Windows.Point _previousPoint;
        private PhotoEffectLibrary.WPFEffects.CropType _cropType;
        private bool _isFillSelection;
        private bool _isSupportMoveSelection;
        private bool _isInSelectionMode;
        private PathGeometry _predefinedGeometry;

        private Telranix.PhotoEffectUILib.Base.ImageViewer _viewer; 
        public Rect SelectRect
        {
            get
            {
                if (_geometry.IsEmpty())
                {
                    return Rect.Empty;
                }
                // A selection whose bounds are 3 by 50 returns Rect.Empty, because 3 is below the
                // 4-unit minimum.
                if (MinimumCropLength > _geometry.Bounds.Width || MinimumCropLength > _geometry.Bounds.Height)
                {
                    return Rect.Empty;
                }
                return _geometry.Bounds;
            }
        }

        public void SetPredefinedGeometry(Geometry geometry)
        {
            _predefinedGeometry = new PathGeometry();
            _predefinedGeometry.AddGeometry(geometry);
        }

        public PathGeometry CropRegion
        {
            get
            {
                if (_geometry == null || _geometry.IsEmpty() || _viewer == null || _viewer.BitmapSource == null)
                {
                    return null;
                }
                // The ratios map viewer units to bitmap pixels; a 2000-pixel-wide bitmap shown 500
                // units wide gives xRatio 4, so x = 100 becomes 400. The clone leaves the
                // on-screen selection unscaled.
                double xRatio = (double)_viewer.BitmapSource.PixelWidth / (double)_viewer.ActualWidth;
                double yRatio = (double)_viewer.BitmapSource.PixelHeight / (double)_viewer.ActualHeight;
                Matrix matrix = new Matrix();
                matrix.ScaleAt(xRatio, yRatio, 0.0, 0.0);
                PathGeometry result = _geometry.Clone();
                MathUtility.TranslateGeometry(ref result, matrix);
                return result;
            }
        }

        public PhotoEffectLibrary.WPFEffects.CropType CropType
        {
            get { return _cropType; }
            set
            {
                _cropType = value;
                // Switching shape type discards the current selection and mask.
                _geometry.Clear();
                _maskGeometry.Clear();
            }
        }

        public bool IsFillSelection
        {
            get { return _isFillSelection; }
            set 
            {
                _isFillSelection = value;
                _path.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(1, 0, 30, 255));
            }
        }

        public bool IsSupportMoveSelection
        {
            get { return _isSupportMoveSelection; }
            set 
            { 
                _isSupportMoveSelection = value;
                _path.Cursor = this.FindResource("PanCursor") as Cursor;
            }
        }

        public bool IsSupportMask
        {
            get;
            set;
        }

        public void InvertSelection()
        {
            // Swaps the selection and the mask, so the outside region becomes the selection;
            // nothing happens unless both exist.
            if (!_geometry.IsEmpty() && !_maskGeometry.IsEmpty())
            {
                PathGeometry temp = _geometry.Clone();
                _geometry.Clear();
                _geometry.AddGeometry(_maskGeometry.Clone());
                _maskGeometry.Clear();
                _maskGeometry.AddGeometry(temp.Clone());
            }
        }

        public override void Resize(double xRatio, double yRatio)
        {
            // Scales about the origin so the selection keeps its place relative to the viewer;
            // xRatio 0.5 halves every x coordinate.
            if (!_geometry.IsEmpty())
            {
                System.Windows.Media.Matrix matrix = new System.Windows.Media.Matrix();
                matrix.ScaleAt(xRatio, yRatio, 0.0, 0.0);
                MathUtility.TranslateGeometry(ref _geometry, matrix);
                UpdateMask();
            }
        }

        public RubberSelector(System.Windows.UIElement adornedElement)
            : base(adornedElement)
        {
            _geometry = new PathGeometry();
            _path.Data = _geometry;
            _path.Visibility = Visibility.Visible;
            _cropType = CropType.Rect;
            // Stays null if the adorned element is not an ImageViewer, and CropRegion then returns
            // null.
            _viewer = adornedElement as Telranix.PhotoEffectUILib.Base.ImageViewer;
            _maskGeometry = new PathGeometry();
            _maskPath.Data = _maskGeometry;
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            if (IsSupportMoveSelection)
            {
                // Records the press point so the first MoveGeometry step is measured from where
                // the drag began.
                _anchorPoint = e.GetPosition(AdornedElement);
            }
            base.OnMouseDown(e);
        }

        public override void StartSelection(System.Windows.Point anchorPoint)
        {
            _isInSelectionMode = true;
            // Enables moving, so later drags made outside selection mode translate the finished
            // shape.
            IsSupportMoveSelection = true;
            _anchorPoint = anchorPoint;
            _previousPoint = anchorPoint;
            _geometry.Clear();        
            base.StartSelection(anchorPoint);
        }

        public override void UpdateSelection(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                System.Windows.Point currentPoint = e.GetPosition(AdornedElement);
                if (_isInSelectionMode)
                {
                    // In selection mode the drag reshapes the selection; otherwise it moves the
                    // selection, if moving is enabled.
                    UpdateGeometry(currentPoint);
                }
                else if (IsSupportMoveSelection)
                {
                    MoveGeometry(currentPoint);
                }
            }
            base.UpdateSelection(sender, e);
        }

        protected virtual void MoveGeometry(System.Windows.Point currentPoint)
        {
            System.Windows.Media.Matrix matrix = new System.Windows.Media.Matrix();
            // With the anchor at (10,10) and the pointer at (15,12), the shape shifts by (5,2),
            // and (15,12) becomes the new anchor.
            matrix.Translate(currentPoint.X - _anchorPoint.X, currentPoint.Y - _anchorPoint.Y);
            MathUtility.TranslateGeometry(ref _geometry, matrix);
            _anchorPoint = currentPoint;
            UpdateMask();
        }

        protected virtual void UpdateMask()
        {
            if (IsSupportMask)
            {
                _maskGeometry.Clear();
                RectangleGeometry rectGeometry = new RectangleGeometry(new Rect(0, 0, _viewer.ActualWidth, _viewer.ActualHeight));
                // Excludes the selection from the full viewer rectangle, which leaves the region
                // around it.
                _maskGeometry.AddGeometry(Geometry.Combine(rectGeometry, _geometry, GeometryCombineMode.Exclude, null));
            }
        }

        protected virtual void UpdateGeometry(System.Windows.Point currentPoint)
        {
            if (_cropType == CropType.Oval)
            {
                _geometry.Clear();
                // Rect built from two corners accepts either drag direction, so dragging up and to
                // the left also gives a positive size.
                Rect newRect = new Rect(_anchorPoint, currentPoint);
                _geometry.AddGeometry(new EllipseGeometry(newRect));
            }
            else if (_cropType == CropType.Free)
            {
                // The first move creates figure 0 from the start point; later moves append
                // segments to that figure, which builds a polyline.
                if (_geometry.Figures.Count == 0)
                {
                    _geometry.AddGeometry(new LineGeometry(_previousPoint, currentPoint));
                }
                else
                {
                    _geometry.Figures[0].Segments.Add(new LineSegment(currentPoint, true));
                }
                _previousPoint = currentPoint;
                
            }
            else if (_cropType == CropType.Preset)
            {
                _geometry.Clear();
                _geometry.AddGeometry(_predefinedGeometry.Clone());
                Rect newRect = new Rect(_anchorPoint, currentPoint);
                // Scales the preset to the dragged box. For example, a preset 100 by 50 in a 200
                // by 200 box gives ratios 2 and 4. Because scaling is about the origin, the shape
                // also shifts, and the second matrix moves its top-left corner onto the box's
                // top-left.
                double xRatio = newRect.Width / _geometry.Bounds.Width;
                double yRatio = newRect.Height / _geometry.Bounds.Height;
                Matrix matrix = new Matrix();
                matrix.ScaleAt(xRatio, yRatio, 0.0, 0.0);
                MathUtility.TranslateGeometry(ref _geometry, matrix);
                matrix = new Matrix();
                matrix.Translate(newRect.Left - _geometry.Bounds.TopLeft.X, newRect.Top - _geometry.Bounds.TopLeft.Y);
                MathUtility.TranslateGeometry(ref _geometry, matrix);
            }
            else
            {
                _geometry.Clear();
                Rect newRect = new Rect(_anchorPoint, currentPoint);
                _geometry.AddGeometry(new RectangleGeometry(newRect));
            }
            UpdateMask();
        }

        protected override void EndSelection(object sender, MouseButtonEventArgs e)
        {
            if (!_geometry.IsEmpty())
            {
                // Uses the same 4-unit threshold as SelectRect, so a click without a real drag
                // leaves no selection.
                if (MinimumCropLength > _geometry.Bounds.Width || MinimumCropLength > _geometry.Bounds.Height)
                {
                    _geometry.Clear();
                }
                else if (CropType == PhotoEffectLibrary.WPFEffects.CropType.Free)
                {
                    // Closing the freehand outline joins the last point back to the first, so the
                    // outline encloses an area.
                    _geometry.Figures[0].IsClosed = true;
                }
            }
            _isInSelectionMode = false;
            base.EndSelection(sender, e);
        }

        public override void Reset()
        {
            _geometry.Clear();
        }
    }
}
