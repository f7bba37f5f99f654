// Stand-in for MonetEngine.Controller.StickerController: puts the elements of a sticker document
// into one cell of the sticker sheet (its row and column in the sheet's grid), fitted to the cell,
// and takes them out again.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MonetData.Struct;

namespace MonetEngine.Controller
{
    public partial class StickerController
    {
        private readonly MonetDocument _document;
        private readonly Dictionary<Tuple<int, int>, List<EngineObject>> _cells = new Dictionary<Tuple<int, int>, List<EngineObject>>();

        internal StickerController(MonetDocument document)
        {
            _document = document;
        }

        public void PlaceSticker(MonetDocument sticker, int row, int column)
        {
            if (sticker == null)
                return;
            RemoveSticker(row, column);
            Rect cell = Cell(row, column);
            double scale = Math.Min(cell.Width / sticker.PageWidth, cell.Height / sticker.PageHeight);
            List<EngineObject> placed = new List<EngineObject>();
            foreach (EngineObject source in sticker.Objects.Where(o => o.Page == 0))
            {
                EngineObject obj = source.Clone();
                obj.Bounds = new Rect(cell.X + source.Bounds.X * scale, cell.Y + source.Bounds.Y * scale,
                    source.Bounds.Width * scale, source.Bounds.Height * scale);
                obj.Page = _document.CurrentPage;
                obj.Layer = _document.CurrentLayer;
                placed.Add(obj);
            }
            _document.RecordUndo();
            _document.Objects.AddRange(placed);
            _cells[Tuple.Create(row, column)] = placed;
        }

        public void RemoveSticker(int row, int column)
        {
            List<EngineObject> placed;
            if (!_cells.TryGetValue(Tuple.Create(row, column), out placed))
                return;
            _cells.Remove(Tuple.Create(row, column));
            _document.RecordUndo();
            _document.Objects.RemoveAll(o => placed.Contains(o));
            _document.Select(_document.Selection.Where(o => !placed.Contains(o)).ToList());
        }

        // Cells are laid out from the page's top left margin, item size plus spacing apart.
        private Rect Cell(int row, int column)
        {
            FaceDimensions dimensions = _document.FaceDimensions;
            CanvasDimensions canvas = dimensions.canvasProps;
            double width = dimensions.ItemWidth > 0 ? dimensions.ItemWidth : canvas.Width / Math.Max(1, dimensions.ItemsAcross);
            double height = dimensions.ItemHeight > 0 ? dimensions.ItemHeight : canvas.Height / Math.Max(1, dimensions.ItemsDown);
            return new Rect(canvas.LeftMargin + column * (width + dimensions.HorizontalSpacing),
                canvas.TopMargin + row * (height + dimensions.VerticalSpacing), width, height);
        }
    }
}
