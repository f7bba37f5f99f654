/*
 * Records a freehand stroke as one PathGeometry built from short line segments, which the base
 * adorner's _path shows on screen, and keeps one spare copy of it for a single level of undo and
 * redo. StartSelection adds a zero-length segment at the anchor. UpdateSelection adds a segment
 * from the last point to the pointer while the left button is held. Undo moves the whole stroke
 * into _backupGeometry, and Redo restores it from there. Redo relies on a copy that Undo made,
 * since _backupGeometry starts out null.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Telranix.PhotoEffectUILib.Adorners
{
    public class DrawingAdorner : BaseAdorner
    {
        Point _startPoint;
        Point _endPoint;
        PathGeometry _pathGeometry;
        PathGeometry _backupGeometry;  // for undo and redo support

        /// <summary>
        /// Empties both the live stroke and the backup, so afterwards CanUndo and CanRedo both
        /// return false.
        /// </summary>
        public void ClearDrawingPath()
        {
            _pathGeometry.Clear();
            if (_backupGeometry != null)
            {
                _backupGeometry.Clear();
            }
        }

        public DrawingAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            _pathGeometry = new PathGeometry();
            // The shown path keeps a reference to this geometry, so segments added later appear
            // without assigning Data again.
            _path.Data = _pathGeometry;
            _path.Stroke = Brushes.Black;
            _path.StrokeThickness = 10;
            _path.StrokeStartLineCap = PenLineCap.Round;
            _path.StrokeEndLineCap = PenLineCap.Round;
            
            _path.StrokeLineJoin = PenLineJoin.Bevel;

            _backupGeometry = null;
        }

        public override void StartSelection(Point anchorPoint)
        {
            if (_backupGeometry != null)  // user clicked on the mouse, no need to undo/redo
            {
                _backupGeometry.Clear();
            }

            _startPoint = anchorPoint;
            // A zero-length segment makes the geometry non-empty even when the user clicks without
            // moving.
            _pathGeometry.AddGeometry(new LineGeometry(_startPoint, _startPoint));
            
            base.StartSelection(anchorPoint);
        }

        public override void UpdateSelection(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                _endPoint = e.GetPosition(this.AdornedElement);
                _pathGeometry.AddGeometry(new LineGeometry(_startPoint, _endPoint));
                // The new point becomes the start of the next segment, so the segments join into
                // one continuous line.
                _startPoint = _endPoint;
            }

            base.UpdateSelection(sender, e);
        }

        public void Undo()
        {
            // The stroke is cloned before clearing, so the backup survives the Clear on the live
            // geometry.
            _backupGeometry = _pathGeometry.Clone();

            _pathGeometry.Clear();
        }

        public void Redo()
        {
            _pathGeometry.Clear();
            // Redo swaps in a new geometry object, so _path.Data must be pointed at it on the next
            // line or the display keeps showing the cleared one.
            _pathGeometry = _backupGeometry.Clone();
            _path.Data = _pathGeometry;
            _backupGeometry.Clear();
        }

        public bool CanUndo()
        {
            // Undo is possible whenever the live stroke has any segment at all.
            if (_pathGeometry != null && !_pathGeometry.IsEmpty())
            {
                return true;
            }

            return false;
        }

        public bool CanRedo()
        {
            if (_backupGeometry != null && !_backupGeometry.IsEmpty())
            {
                return true;
            }

            return false;
        }

    }
}
