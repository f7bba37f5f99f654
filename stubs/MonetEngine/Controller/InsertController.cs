// Stand-in for MonetEngine.Controller.InsertController: puts new elements on the current page and
// layer of the document, centred, and selects them: title text, graphics (from a file, the
// clipboard or the content library), basic shapes and photo frames. There is no scanner here.
using System;
using System.Windows;
using MonetData.ObjectProperty.Base;
using MonetData.ObjectProperty.ElementProperty;
using MonetData.ObjectProperty.PropertyStruct;
using MonetData.Struct;

namespace MonetEngine.Controller
{
    public partial class InsertController
    {
        private const double DefaultSize = 2.0;        // inches, for elements with no size of their own
        private const short DefaultPointSize = 36;
        private const double PointsPerInch = 72.0;

        private readonly MonetDocument _document;

        internal InsertController(MonetDocument document)
        {
            _document = document;
        }

        /// <summary>Title text sized to its frame.</summary>
        public void DoInsertTitleText(string text, string fontName, bool fitLetterToFrame, bool vertical)
        {
            InsertTitleText(text, fontName, fitLetterToFrame, DefaultPointSize, vertical);
        }

        /// <summary>Title text at the given point size.</summary>
        public void DoInsertTitleText(string text, string fontName, bool fitLetterToFrame, int pointSize, bool vertical)
        {
            InsertTitleText(text, fontName, fitLetterToFrame, (short)pointSize, vertical);
        }

        private void InsertTitleText(string text, string fontName, bool fitLetterToFrame, short pointSize, bool vertical)
        {
            TitleText title = new TitleText();
            title.Text = text;
            title.FontName = fontName;
            title.FontSize = pointSize;
            title.IsFitLetterToFrame = fitLetterToFrame;
            title.Vertical = vertical;
            title.FontWidthPercentage = 100;
            string[] lines = (text ?? string.Empty).Split('\n');
            int longest = 1;
            foreach (string line in lines)
                longest = Math.Max(longest, line.Length);
            // A rough frame: half an em per letter, one line height per line.
            double across = longest * pointSize * 0.5 / PointsPerInch;
            double down = lines.Length * pointSize * 1.2 / PointsPerInch;
            double width = Math.Min(vertical ? down : across, _document.PageWidth);
            double height = Math.Min(vertical ? across : down, _document.PageHeight);
            EngineObject obj = _document.NewObject(title, width, height);
            CustomizeColorController.SetSurfaces(obj);
            _document.Add(obj);
        }

        public void DoInsertGraphicFromFile(string fileName)
        {
            RasterGraphic graphic = new RasterGraphic();
            graphic.PhotoFilePath = PageImages.CopyToTemp(fileName);
            _document.Add(GraphicObject(_document, graphic));
        }

        public void DoInsertGraphicFromClipboard()
        {
            if (!Clipboard.ContainsImage())
                return;
            RasterGraphic graphic = new RasterGraphic();
            graphic.PhotoFilePath = PageImages.WriteTempPng(Clipboard.GetImage());
            _document.Add(GraphicObject(_document, graphic));
        }

        // No scanner can be reached here, so nothing is inserted.
        public void DoInsertGraphicFromScanner()
        {
        }

        public void DoInsertGraphicFromLibrary(AEXLAXLocation location)
        {
            _document.Add(_document.NewObject(LibraryGraphic(location), DefaultSize, DefaultSize));
        }

        public void DoInsertBasicshape(AEXLAXLocation location)
        {
            ShapeEffect shape = new ShapeEffect();
            _document.Add(_document.NewObject(shape, DefaultSize, DefaultSize));
        }

        public void DoInsertPhotoFrame(AEXLAXLocation location)
        {
            PhotoFrame frame = new PhotoFrame();
            frame.FramePathLink = LibraryPath(location);
            frame.HolderState = PhotoFrame.State.None;
            _document.Add(_document.NewObject(frame, DefaultSize, DefaultSize));
        }

        // An item of a content library is its library file and its index in it.
        internal static string LibraryPath(AEXLAXLocation location)
        {
            return location == null ? null : location.Path + "#" + location.Index;
        }

        // A graphic of the content library, with its rotate/flip settings as text, shapes and photos have.
        internal static VectorGraphic LibraryGraphic(AEXLAXLocation location)
        {
            return new VectorGraphic { PathLink = LibraryPath(location), ShapeVariantion = new ShapeVariantion() };
        }

        // A raster graphic takes the size of its picture (at 96 dpi), fitted to the page.
        internal static EngineObject GraphicObject(MonetDocument document, RasterGraphic graphic)
        {
            double width = DefaultSize, height = DefaultSize;
            try
            {
                System.Windows.Media.Imaging.BitmapSource image = PageImages.Load(graphic.PhotoFilePath);
                width = image.PixelWidth / PageImages.Dpi;
                height = image.PixelHeight / PageImages.Dpi;
                double fit = Math.Min(1.0, Math.Min(document.PageWidth / width, document.PageHeight / height));
                width *= fit;
                height *= fit;
            }
            catch (Exception)
            {
            }
            return document.NewObject(graphic, width, height);
        }
    }
}
