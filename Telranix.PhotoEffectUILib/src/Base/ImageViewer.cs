/*
 * An Image that hosts a single editing adorner and, when it has none, lets the user pan its parent
 * ScrollViewer by dragging. EnableAdorner removes every adorner on the element and attaches a new
 * one of the requested kind, and DisableAdorner clears them and restores the pan cursor. A mouse
 * press goes to the adorner, or starts a hand drag when there is none; mouse moves then update a
 * clone anchor or scroll the viewer. The helper methods turn the adorner's pixel results into
 * fractions of the displayed size and pass undo and redo through to a drawing adorner.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Telranix.PhotoEffectUILib.Adorners;

namespace Telranix.PhotoEffectUILib.Base
{
    public class ImageViewer : Image
    {
        public ImageViewer()
        {
            // This flag decides whether size changes are passed on to the adorner.
            _isAdornerEnabled = false;
            SizeChanged += OnSizeChanged;
            MouseUp += ImageViewer_MouseUp;
        }

        void ImageViewer_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Ends any hand drag and releases the capture taken in OnMouseDown.
            _isInHandDrag = false;
            ReleaseMouseCapture();
        }

        public BaseAdorner EditAdorner
        {
            get
            {
                return _adorner;
            }
        }

        public BitmapSource BitmapSource
        {
            get
            {
                return Source as BitmapSource;
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // FindResource throws when no PanCursor resource can be reached from this element.
            Cursor = FindResource("PanCursor") as Cursor;
            // Only a direct ScrollViewer parent is picked up; under any other parent the field
            // stays null and hand dragging is turned off.
            _hostedScrollView = this.Parent as ScrollViewer;
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (_isAdornerEnabled)
            {
                double widthRatio, heightRatio;

                // PreviousSize is zero on the first layout, and this test avoids dividing by it;
                // widening from 400 to 800 gives a width ratio of 2.
                if (e.PreviousSize.Width > 0)
                {
                    widthRatio = e.NewSize.Width/e.PreviousSize.Width;
                    heightRatio = e.NewSize.Height/e.PreviousSize.Height;
                    if (_adorner != null)
                    {
                        _adorner.Resize(widthRatio, heightRatio);
                    }
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // A clone adorner takes every mouse move, so no panning happens while one is active.
            CloneAdorner cAdorner = _adorner as CloneAdorner;
            if (cAdorner != null)
            {
                Point ptS = e.GetPosition(this);
                cAdorner.UpdateAnchor(ptS);
            }
            else
            {
                if(CanDragByHand() && _isInHandDrag)
                {
                    Point currentPoint = e.GetPosition(this);
                    // Scrolls by the distance moved since the press; moving up from Y 100 to Y 90
                    // adds 10 to the vertical offset.
                    _hostedScrollView.ScrollToVerticalOffset(_hostedScrollView.VerticalOffset + (_handDragAnchor.Y - currentPoint.Y));
                    _hostedScrollView.ScrollToHorizontalOffset(_hostedScrollView.HorizontalOffset + (_handDragAnchor.X - currentPoint.X));
                }
            }
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            if (_adorner != null)
            {
                Point pt = e.GetPosition(this);
                // Ctrl plus a click sets the adorner's anchor, and a plain click starts a
                // selection instead.
                if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
                {
                    _adorner.SetAnchor(pt);
                }
                else
                {
                    _adorner.StartSelection(pt);
                }
            }
            else
            {
                if (CanDragByHand())
                {
                    _handDragAnchor = e.GetPosition(this);
                    _isInHandDrag = true;
                    // Capturing the mouse keeps moves and the release coming to this element after
                    // the pointer leaves it.
                    CaptureMouse();
                }
            }
        }

        /// <summary>
        /// Adds an adorner (EditAdorner) to the image control which can be used for basic editing.
        /// </summary>
        public void EnableAdorner(AdornerType adornerType, System.Windows.Input.Cursor cursor)
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
            if (layer == null)
            {
                // Without an adorner layer above this element, such as before it joins a visual
                // tree, the current adorner is left in place.
                return;
            }
            // Clear out any existing adorners
            Adorner[] adorners = layer.GetAdorners(this);
            // Every adorner on this element is removed, including any not created by this class.
            if (adorners != null)
            {
                foreach (Adorner adorner in adorners)
                {
                    layer.Remove(adorner);
                }
            }

            // Clearing this first means an unrecognised type leaves no adorner, while the cursor
            // and the enabled flag stay unchanged.
            _adorner = null;
            if (adornerType == AdornerType.RubberSelector)
            {
                _adorner = new RubberSelector(this);
            }
            else if (adornerType == AdornerType.Point)
            {
                _adorner = new PointAdorner(this);
            }
            else if (adornerType == AdornerType.DrawTool)
            {
                _adorner = new DrawingAdorner(this);
            }
            else if (adornerType == AdornerType.CloneTool)
            {
                _adorner = new CloneAdorner(this);
            }
            else if (adornerType == AdornerType.Resizing)
            {
                _adorner = new ResizingAdorner(this);
            }
            else
            {
                return;
            }

            // Add the adorner to the image.
            layer.Add(_adorner);
            this.Cursor = cursor;

            _isAdornerEnabled = true;
        }

        /// <summary>
        /// Removes the EditAdorner from the Image control.
        /// </summary>
        public void DisableAdorner()
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
            if (layer != null)
            {
                // Clear out existing adorners
                Adorner[] adorners = layer.GetAdorners(this);
                if (adorners != null)
                {
                    foreach (Adorner adorner in adorners)
                    {
                        layer.Remove(adorner);
                    }
                }
            }
            _adorner = null;
            // As in OnInitialized, this throws if the PanCursor resource is not found.
            Cursor = FindResource("PanCursor") as Cursor;
            _isAdornerEnabled = false;
        }

        #region Helpers

        public Point GetSelectedPoint()
        {
            PointAdorner pAdorner = _adorner as PointAdorner;
            if (pAdorner == null)
            {
                // With no point adorner, the centre of the image is returned.
                return new Point(0.5, 0.5);
            }

            Point pt = new Point();
            // Gives the point as a fraction of the shown size; a centre at (200,150) on a 400 by
            // 300 image gives (0.5, 0.5).
            pt.X = pAdorner.Center.X/ActualWidth;
            pt.Y = pAdorner.Center.Y/ActualHeight;

            return pt;
        }

        public Rect GetSelectedImageRect()
        {
            RubberSelector selector = _adorner as RubberSelector;
            if (selector == null)
            {
                return Rect.Empty;
            }

            // The intersection only tests whether the selection overlaps the image at all; the
            // returned rect is built from the full SelectRect.
            Rect visRect = Rect.Intersect(new Rect(0, 0, ActualWidth, ActualHeight), selector.SelectRect);
            if (visRect.IsEmpty || visRect.Size.IsEmpty)
            {
                return Rect.Empty;
            }

            Rect rect = new Rect();
            // A selection at X 100 with width 200 on a 400-wide image gives X 0.25 and width 0.5;
            // parts lying past the image give values outside 0 to 1.
            rect.X = selector.SelectRect.X / ActualWidth;
            rect.Width = selector.SelectRect.Width / ActualWidth;

            rect.Y = selector.SelectRect.Y / ActualHeight;
            rect.Height = selector.SelectRect.Height / ActualHeight;

            return rect;
        }

        public bool CanUndo()
        {
            DrawingAdorner drawer = _adorner as DrawingAdorner;
            return drawer != null ? drawer.CanUndo() : false;
        }

        public bool CanRedo()
        {
            DrawingAdorner drawer = _adorner as DrawingAdorner;
            return drawer != null ? drawer.CanRedo() : false;
        }

        public void Undo()
        {
            DrawingAdorner drawer = _adorner as DrawingAdorner;
            if (drawer != null)
            {
                drawer.Undo();
            }
        }

        public void Redo()
        {
            DrawingAdorner drawer = _adorner as DrawingAdorner;
            if (drawer != null)
            {
                drawer.Redo();
            }
        }

        protected bool CanDragByHand()
        {
            // Hand dragging is allowed only when the parent viewer has content to scroll in some
            // direction.
            return _hostedScrollView != null && (_hostedScrollView.ScrollableHeight > 0 || _hostedScrollView.ScrollableWidth > 0);
        }

        #endregion

        #region Private Objects

        /// <summary>
        /// The adorner currently attached by EnableAdorner, or null; most of the mouse handling and
        /// the helper methods depend on its concrete type.
        /// </summary>
        private BaseAdorner _adorner;
        private bool _isAdornerEnabled;
        private ScrollViewer _hostedScrollView;
        private Point _handDragAnchor;
        private bool _isInHandDrag;

        #endregion
    }
}
