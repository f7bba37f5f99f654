// Stand-in for MonetEngine.Controller.PhotoGraphicController: hands the selected picture out as a
// PNG file and puts another picture, library graphic or shape in the selected element's place.
using System;
using MonetData.ObjectProperty.Base;
using MonetData.ObjectProperty.ElementProperty;
using MonetData.Struct;

namespace MonetEngine.Controller
{
    public partial class PhotoGraphicController
    {
        private readonly MonetDocument _document;

        internal PhotoGraphicController(MonetDocument document)
        {
            _document = document;
        }

        private EngineObject Selected
        {
            get { return _document.Selection.Count == 1 ? _document.Selection[0] : null; }
        }

        /// <summary>The selected picture as a new temporary PNG file; null when no picture is selected.</summary>
        public string ExtractGraphicToTempPNGFile()
        {
            EngineObject selected = Selected;
            RasterGraphic graphic = selected == null ? null : selected.Property as RasterGraphic;
            if (graphic == null || string.IsNullOrEmpty(graphic.PhotoFilePath))
                return null;
            try
            {
                return PageImages.WriteTempPng(PageImages.Load(graphic.PhotoFilePath));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Puts the picture in the file in the selected element's place, in the same frame, or
        /// at the picture's own size when keepFrame is false.
        /// </summary>
        public void ReplaceObjectWithGraphic(string fileName, bool keepFrame)
        {
            EngineObject selected = Selected;
            if (selected == null)
                return;
            RasterGraphic graphic = new RasterGraphic();
            graphic.PhotoFilePath = PageImages.CopyToTemp(fileName);
            EngineObject replacement = keepFrame ? null : InsertController.GraphicObject(_document, graphic);
            Replace(selected, graphic, replacement);
        }

        /// <summary>Puts a graphic of the content library in the selected element's place.</summary>
        public void ReplaceObjectWithGraphic(AEXLAXLocation location)
        {
            EngineObject selected = Selected;
            if (selected == null || location == null)
                return;
            Replace(selected, InsertController.LibraryGraphic(location), null);
        }

        /// <summary>Puts a basic shape of the content library in the selected shape's place.</summary>
        public void ReplaceShape(AEXLAXLocation location)
        {
            EngineObject selected = Selected;
            if (selected == null || location == null || !(selected.Property is ShapeEffect))
                return;
            Replace(selected, new ShapeEffect(), null);
        }

        // The new element takes the old one's place in the stacking order, its layer and page,
        // and its frame unless a replacement of its own size is given.
        private void Replace(EngineObject selected, ObjectPropertyBase property, EngineObject replacement)
        {
            _document.RecordUndo();
            EngineObject obj = selected.Clone();
            obj.Property = property;
            if (replacement != null)
            {
                obj.Bounds.Width = replacement.Bounds.Width;
                obj.Bounds.Height = replacement.Bounds.Height;
            }
            int index = _document.Objects.IndexOf(selected);
            _document.Objects[index] = obj;
            _document.Select(new[] { obj });
        }
    }
}
