#region Using namespaces

using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using Telranix.PhotoEffectLibrary;
using Telranix.PhotoEffectUILib.Base;
using Telranix.PhotoEffectUILib.Helper;
using CommonUtilLibrary.UI;

#endregion

namespace Telranix.PhotoEffectUILib.Adorners
{
    /// <summary>
    /// Clone adorner provides an interface to clone a selected region of a ImageViewer.
    /// </summary>
    public class CloneAdorner: BaseAdorner
    {
        #region Private fields
    
        /// <summary>
        /// Source point of cloning.
        /// </summary>
        private Point _sourcePoint;

        /// <summary>
        /// Destination point of cloning.
        /// </summary>
        private Point _destPoint;

        /// <summary>
        /// Offset from source to destination.
        /// </summary>
        private Vector _offset;
        
        /// <summary>
        /// Radius of brush to select a region.
        /// </summary>
        private double _radius;

        /// <summary>
        /// Clones region path geometry.
        /// </summary>
        private PathGeometry _selectedRegion;

       
        /// <summary>
        /// Image viewer the adorner ties with.
        /// </summary>
        private ImageViewer _viewer;

        /// <summary>
        /// Path geometry.
        /// </summary>
        private PathGeometry _pathGeometry;
        
        /// <summary>
        /// Whether the anchor point to copy from is set.
        /// </summary>
        private bool _isAnchorSet;

        #endregion

        #region Public Properties

        /// <summary>
        /// Length of offset.
        /// </summary>
        public Vector CloneOffset
        {
           get
           {
                Vector vec = _offset;
                
                // Converts the offset from view units to image pixels per axis. For example, an
                // offset of 10 in a 500 wide view of a 2000 px image becomes 40.
                vec.X = _offset.X * _viewer.BitmapSource.PixelWidth / _viewer.ActualWidth;
                vec.Y = _offset.Y * _viewer.BitmapSource.PixelHeight / _viewer.ActualHeight;
                return vec;
           }
        }
        
        /// <summary>
        /// Length of brush radius.
        /// </summary>
        public double CloneRadius
        {
            set
            {
                _radius = value;
            }

            get
            {
                return _radius;
            }
        }
       
        /// <summary>
        /// Clone region.
        /// </summary>
        public PathGeometry CloneRegion
        {
            get
            {
                if (_selectedRegion == null || _selectedRegion.IsEmpty() || _viewer == null || _viewer.BitmapSource == null)
                    return null;
                
                // Maps view coordinates to image pixels. For example, a 2000 px wide image shown
                // 500 wide gives xRatio 4.
                var _scaleToWindow = new Matrix();
                var xRatio = _viewer.BitmapSource.PixelWidth/_viewer.ActualWidth;
                var yRatio = _viewer.BitmapSource.PixelHeight / _viewer.ActualHeight;
                
                _scaleToWindow.ScaleAt(xRatio, yRatio, 0, 0);

                var tmp = _selectedRegion.Clone();

                // The region is copied before clearing, so reading this property also empties the
                // painted area, and a second read returns null until more is painted.
                MathUtility.TranslateGeometry(ref tmp, _scaleToWindow); //translate from window to image
                _selectedRegion.Clear();
                
                return tmp;
                
            }
        }

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="adornedElement">Adorned image viewer.</param>
        public CloneAdorner(UIElement adornedElement) : base(adornedElement)
        {   
            _selectedRegion = new PathGeometry();
            _pathGeometry = new PathGeometry();

            _path.Data = _pathGeometry;
            _path.Stroke = Brushes.Red;
           
            _path.StrokeThickness = 2;

            CloneRadius = 10;

            // This is null when the adorned element is not an ImageViewer. CloneRegion and
            // OnRender then do nothing.
            _viewer = adornedElement as ImageViewer;
            
            _isAnchorSet = false;
        }

        /// <summary>
        /// Set anchor point.
        /// </summary>
        /// <param name="anchor">Anchor output.</param>
        public override void SetAnchor(Point anchor)
        {
            _pathGeometry.Clear();
            _pathGeometry.AddGeometry(new EllipseGeometry(anchor, CloneRadius, CloneRadius));

            _sourcePoint = anchor;
            _isAnchorSet = true;
            // A zero offset keeps UpdateAnchor and UpdateSelection inactive until StartSelection
            // fixes the offset from the first click.
            _offset.X = 0;
            _offset.Y = 0;
        }
    
        /// <summary>
        /// Start selection.
        /// </summary>
        /// <param name="anchorPoint"></param>
        public override void StartSelection(Point anchorPoint)
        {
            if (!_isAnchorSet)
            {
                StyleMessageBox.Show(StringFinder.StrDict["strPhotoPowerLib_Adorner_DefineSourcePoint"], StringFinder.StrDict["strPhotoPower_ProductName"], MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            
            _destPoint = anchorPoint;

            // The offset is fixed here for the whole stroke, and later moves shift the source
            // circle by the same amount.
            _offset = _destPoint - _sourcePoint;

            var region = new EllipseGeometry(_destPoint, CloneRadius, CloneRadius);

            _selectedRegion = Geometry.Combine(_selectedRegion, region, GeometryCombineMode.Union, null);
            
            base.StartSelection(anchorPoint);
        }

        /// <summary>
        /// Update anchor if key right or up is pressed while selecting.
        /// </summary>
        /// <param name="anchorPoint">Mouse position.</param>
        public override void UpdateAnchor(Point anchorPoint)
        {
            // Does nothing when the destination circle would overlap the source circle, including
            // right after SetAnchor while the offset is still zero.
            if (!_isAnchorSet || CloneRadius > _offset.Length)
                return;

            _destPoint = anchorPoint;

            _sourcePoint = _destPoint - _offset;

            _pathGeometry.Clear();

            _pathGeometry.AddGeometry(new EllipseGeometry(_sourcePoint, CloneRadius, CloneRadius));
        }

        /// <summary>
        /// Update selection while it is selecting.
        /// </summary>
        /// <param name="sender">Input object.</param>
        /// <param name="e">Mouse event args.</param>
        public override void UpdateSelection(object sender, MouseEventArgs e)
        {
            if (!_isAnchorSet || CloneRadius > _offset.Length)
                return;

            _destPoint = e.GetPosition(AdornedElement);
            
            _sourcePoint = _destPoint - _offset;

            _pathGeometry.Clear();

            _pathGeometry.AddGeometry(new EllipseGeometry(_sourcePoint, CloneRadius, CloneRadius));
            
            // The source circle follows the pointer on every move, but area is added only while
            // the left button is held.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                var region = new EllipseGeometry(_destPoint, CloneRadius, CloneRadius);
               
                _selectedRegion = Geometry.Combine(_selectedRegion, region, GeometryCombineMode.Union, null);
            }

            InvalidateVisual();

            base.UpdateSelection(sender, e);
        }

        /// <summary>
        /// End selecting.
        /// </summary>
        /// <param name="sender">Input object.</param>
        /// <param name="e">Mouse event args.</param>
        protected override void EndSelection(object sender, MouseButtonEventArgs e)
        {
            base.EndSelection(sender, e);
        }
        
        /// <summary>
        /// Render phase.
        /// </summary>
        /// <param name="drawingContext">Drawing context.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            if (_selectedRegion == null || _selectedRegion.IsEmpty() || _viewer == null || _viewer.BitmapSource == null)
                return;
            
            // The clip is pushed before the transform, so it stays on the painted area in view
            // coordinates. The translated image then shows source pixels inside it.
            drawingContext.PushClip(_selectedRegion);
            drawingContext.PushTransform(new TranslateTransform(_offset.X, _offset.Y));
            // The image is drawn at view size, so the offset in view units lines up with the
            // displayed pixels.
            drawingContext.DrawImage(_viewer.BitmapSource, new Rect(0, 0, _viewer.ActualWidth, _viewer.ActualHeight));
            // Pops run in reverse order, removing the transform first and then the clip.
            drawingContext.Pop();
            drawingContext.Pop();
        }

        /// <summary>
        /// Resize the source point, region, radius and offset after the image is resized.
        /// </summary>
        /// <param name="xRatio">Ratio width.</param>
        /// <param name="yRatio">Ratio height.</param>
        public override void Resize(Double xRatio, Double yRatio)
        {
            var tmp = new Matrix();
            tmp.ScaleAt(xRatio, yRatio, 0, 0);

            if (!_selectedRegion.IsEmpty())
            {
                // The transform is applied to a copy of the region.
                _selectedRegion = _selectedRegion.Clone();
                MathUtility.TranslateGeometry(ref _selectedRegion, tmp);
            }

            _sourcePoint = tmp.Transform(_sourcePoint);
           
            // Only the horizontal ratio is used, so the brush stays a circle when the ratios
            // differ.
            _radius *= xRatio;
           
            // The offset is scaled per axis, so after resizing it still points to the same image
            // pixels.
            _offset.X *= xRatio;

            _offset.Y *= yRatio;
            
            this.InvalidateVisual();
        }
    }
}
