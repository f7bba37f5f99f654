// Stand-in for MonetEngine.Controller.ClipboardController: cut, copy and paste of the selected
// elements. Copied elements are kept by the engine (for every view); a picture on the Windows
// clipboard is pasted as a graphic when the engine holds nothing.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MonetData.ObjectProperty.ElementProperty;

namespace MonetEngine.Controller
{
    public partial class ClipboardController
    {
        private const double PasteOffset = 0.25;   // inches each paste moves the copies by

        private static readonly List<EngineObject> _copied = new List<EngineObject>();
        private readonly MonetDocument _document;

        internal ClipboardController(MonetDocument document)
        {
            _document = document;
        }

        public bool CanCopy()
        {
            return _document.Selection.Count > 0;
        }

        public bool CanCut()
        {
            return _document.Selection.Count > 0;
        }

        public bool CanPaste()
        {
            return _copied.Count > 0 || Clipboard.ContainsImage();
        }

        /// <summary>Pasting into a photo frame: one graphic copied, one photo frame selected.</summary>
        public bool CanPasteInto()
        {
            return CopiedGraphicPath() != null
                && _document.Selection.Count == 1 && _document.Selection[0].Property is PhotoFrame;
        }

        public void DoCopy()
        {
            if (!CanCopy())
                return;
            _copied.Clear();
            _copied.AddRange(_document.Selection.Select(o => o.Clone()));
        }

        public void DoCut()
        {
            if (!CanCut())
                return;
            DoCopy();
            _document.RecordUndo();
            foreach (EngineObject obj in _document.Selection)
                _document.Objects.Remove(obj);
            _document.ClearSelection();
        }

        public void DoPaste()
        {
            List<EngineObject> pasted;
            if (_copied.Count > 0)
            {
                pasted = _copied.Select(o => o.Clone()).ToList();
                foreach (EngineObject obj in pasted)
                {
                    obj.Bounds.Offset(PasteOffset, PasteOffset);
                    obj.Page = _document.CurrentPage;
                    obj.Layer = _document.CurrentLayer;
                }
                // The next paste lands one step further on.
                foreach (EngineObject obj in _copied)
                    obj.Bounds.Offset(PasteOffset, PasteOffset);
            }
            else if (Clipboard.ContainsImage())
            {
                RasterGraphic graphic = new RasterGraphic();
                graphic.PhotoFilePath = PageImages.WriteTempPng(Clipboard.GetImage());
                pasted = new List<EngineObject> { InsertController.GraphicObject(_document, graphic) };
            }
            else
            {
                return;
            }
            _document.RecordUndo();
            _document.Objects.AddRange(pasted);
            _document.Select(pasted);
        }

        /// <summary>Puts the copied graphic into the selected photo frame as its photo.</summary>
        public void DoPasteInto()
        {
            if (!CanPasteInto())
                return;
            _document.RecordUndo();
            PhotoFrameController.PlacePhoto(_document.Selection[0], CopiedGraphicPath());
        }

        private static string CopiedGraphicPath()
        {
            if (_copied.Count != 1)
                return null;
            RasterGraphic graphic = _copied[0].Property as RasterGraphic;
            return graphic == null ? null : graphic.PhotoFilePath;
        }
    }
}
