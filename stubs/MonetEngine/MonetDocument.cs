// Stand-in for MonetEngine.MonetDocument, the native engine's document. The native file format
// can't be read here, so the stand-in keeps its documents in a plain XML form of its own (see
// DocumentFile): the document's kind, its sheet (page size, items across and down), pages, layers,
// calendar day cells and elements with their property blocks. Opening reads that form, Save and
// SaveAs write the document as it is now, Revert reads the file again; a file not in that form
// (a native one, or an empty one) opens as a document of no known kind with one page of the
// default paper. Print settings and undo live in memory only. Exports write real files holding
// blank pages of the document's page size.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MonetData.Enum;
using MonetData.ObjectProperty.ElementProperty;
using MonetData.Struct;

namespace MonetEngine
{
    public partial class MonetDocument
    {
        // The engine asks the program for the date a calendar of a newly opened document starts at.
        public delegate DateTime OnFeedCalendarDate();

        public static OnFeedCalendarDate FeedCalendarDate { get; set; }

        private MonetDocDocument _printDocDocument;

        internal readonly List<EngineObject> Objects = new List<EngineObject>();
        internal readonly List<EngineObject> Selection = new List<EngineObject>();
        internal readonly List<LayerDesc> Layers = new List<LayerDesc>();
        internal readonly List<string> Pages = new List<string>();
        internal readonly Dictionary<DateTime, CalendarCellContent> CalendarCells = new Dictionary<DateTime, CalendarCellContent>();
        internal readonly Stack<UndoStep> UndoStack = new Stack<UndoStep>();
        internal readonly Stack<UndoStep> RedoStack = new Stack<UndoStep>();
        internal int CurrentLayer;
        internal bool EditAllLayers;
        internal int CurrentPage;
        internal FaceDimensions FaceDimensions = new FaceDimensions();
        internal bool PrintLandscape;
        internal bool PrintRotate;
        internal bool PrintFitPage;
        internal double PrintZoom = 100.0;
        internal LabelPrintSetting LabelPrintSetting;
        internal string DestinationAddressFormat;   // the mail merge address, with its <field> tags
        internal MonetDocDocument PrintSource;      // what prints instead of the pages, see PrintDocumentOnDocDocument
        internal bool IsClosed;

        // Raised when the selection changes, so the views showing this document can tell the program.
        internal event EventHandler SelectionChanged;

        internal MonetDocument(string pathName, string layoutPath)
        {
            PathName = pathName;
            LayoutPath = layoutPath;
            Reset();
        }

        // The document a file not in the stand-in's form opens as.
        private void Reset()
        {
            Objects.Clear();
            Pages.Clear();
            Layers.Clear();
            CalendarCells.Clear();
            UndoStack.Clear();
            RedoStack.Clear();
            IsModified = false;
            CurrentPage = 0;
            CurrentLayer = 0;
            LabelPrintSetting = null;
            DocType = PADocumentType.NOT_AVAILABLE;
            DocumentResourceBasedType = PADocumentResourceBasedType.DocType_Normal;

            bool metric = MonetEngine.Controller.UserPreferenceController.DefaultPaperSize == PaperSizeType.PAPER_SIZE_A4;
            FaceDimensions = new FaceDimensions();
            FaceDimensions.canvasProps.Width = metric ? 21.0 / 2.54 : 8.5;
            FaceDimensions.canvasProps.Height = metric ? 29.7 / 2.54 : 11.0;
            FaceDimensions.ItemWidth = FaceDimensions.canvasProps.Width;
            FaceDimensions.ItemHeight = FaceDimensions.canvasProps.Height;
            FaceDimensions.ItemsAcross = 1;
            FaceDimensions.ItemsDown = 1;
            FaceDimensions.NumPerCanvas = 1;
            FaceDimensions.RegularFaces = true;
            FaceDimensions.DocumentWasEditable = true;

            Pages.Add("Page 1");
            Layers.Add(new LayerDesc { LayerIndex = 0, LayerName = "Layer 1", IsCurrentLayer = true, Visible = true, Printable = true });
        }

        /// <summary>The file the document saves to; a copy gets a temporary ".tmp" file of its own.</summary>
        public string PathName { get; private set; }

        /// <summary>The file the document was opened from.</summary>
        public string LayoutPath { get; private set; }

        public PADocumentType DocType { get; internal set; }

        /// <summary>Whether the document changed (an edit, undo or redo) since it was opened or last saved.</summary>
        public bool IsModified { get; internal set; }

        public PADocumentResourceBasedType DocumentResourceBasedType { get; internal set; }

        /// <summary>The document as the print path sees it.</summary>
        public MonetDocDocument PrintDocDocument
        {
            get
            {
                if (_printDocDocument == null)
                    _printDocDocument = new MonetDocDocument(this, -1);
                return _printDocDocument;
            }
        }

        internal double PageWidth
        {
            get { return PrintLandscape ? FaceDimensions.canvasProps.Height : FaceDimensions.canvasProps.Width; }
        }

        internal double PageHeight
        {
            get { return PrintLandscape ? FaceDimensions.canvasProps.Width : FaceDimensions.canvasProps.Height; }
        }

        /// <summary>Opens the file; null if there is no such file.</summary>
        public static MonetDocument OpenDocument(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                return null;
            string fullPath = Path.GetFullPath(filePath);
            MonetDocument document = new MonetDocument(fullPath, fullPath);
            DocumentFile.Read(document, fullPath);
            document.FeedCalendars();
            return document;
        }

        /// <summary>Opens a copy of the file, which leaves the file itself alone; null if there is no such file.</summary>
        public static MonetDocument OpenCopyDocument(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                return null;
            string copyPath = Path.GetTempFileName();
            File.Copy(filePath, copyPath, true);
            MonetDocument document = new MonetDocument(copyPath, Path.GetFullPath(filePath));
            DocumentFile.Read(document, copyPath);
            document.FeedCalendars();
            return document;
        }

        public void Close()
        {
            IsClosed = true;
            Selection.Clear();
            Objects.Clear();
            UndoStack.Clear();
            RedoStack.Clear();
            if (_printDocDocument != null)
            {
                _printDocDocument.Dispose();
                _printDocDocument = null;
            }
        }

        public bool Save()
        {
            return SaveAs(PathName);
        }

        public bool SaveAs(string fileName)
        {
            try
            {
                DocumentFile.Write(this, fileName);
            }
            catch (Exception)
            {
                return false;
            }
            PathName = Path.GetFullPath(fileName);
            IsModified = false;
            return true;
        }

        /// <summary>Drops every change since the file was last saved: the file is read again.</summary>
        public void Revert()
        {
            ClearSelection();
            Reset();
            DocumentFile.Read(this, PathName);
        }

        public ImageSource GetFirstThumbnail(int width, int height)
        {
            return PageThumbnail(width, height);
        }

        public bool ExportAsJPG(string fileName)
        {
            try
            {
                PageImages.WriteJpeg(PageImages.BlankPage(this), fileName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Writes a page that shows each page of the document as a JPEG beside it.</summary>
        public bool ExportAsHTML(string fileName)
        {
            try
            {
                string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
                string baseName = Path.GetFileNameWithoutExtension(fileName);
                string title = WebUtility.HtmlEncode(Path.GetFileNameWithoutExtension(string.IsNullOrEmpty(LayoutPath) ? fileName : LayoutPath));
                using (StreamWriter writer = new StreamWriter(fileName))
                {
                    writer.WriteLine("<!DOCTYPE html>");
                    writer.WriteLine("<html><head><meta charset=\"utf-8\"><title>" + title + "</title></head><body>");
                    for (int i = 0; i < Pages.Count; i++)
                    {
                        string imageName = baseName + "_" + (i + 1) + ".jpg";
                        PageImages.WriteJpeg(PageImages.BlankPage(this), Path.Combine(folder, imageName));
                        writer.WriteLine("<p><img src=\"" + WebUtility.HtmlEncode(Uri.EscapeDataString(imageName)) + "\" alt=\"" + WebUtility.HtmlEncode(Pages[i]) + "\"></p>");
                    }
                    writer.WriteLine("</body></html>");
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Writes one JPEG per page, named from the base name, and lists them in files.</summary>
        public void SaveAsJPEGs(string baseName, StringCollection files)
        {
            for (int i = 0; i < Pages.Count; i++)
            {
                string fileName = baseName + "_" + (i + 1) + ".jpg";
                PageImages.WriteJpeg(PageImages.BlankPage(this), fileName);
                files.Add(fileName);
            }
        }

        /// <summary>Writes a GIF with one frame per page to fileName and lists it in files.</summary>
        public void SaveAsAnimatedGIF(string fileName, StringCollection files)
        {
            List<BitmapSource> frames = Pages.Select(p => PageImages.BlankPage(this)).ToList();
            PageImages.Write(new GifBitmapEncoder(), frames, fileName);
            files.Add(fileName);
        }

        internal BitmapSource PageThumbnail(int width, int height)
        {
            // Keeps the page's aspect inside width x height.
            double scale = Math.Min(width / PageWidth, height / PageHeight);
            return PageImages.Blank((int)(PageWidth * scale), (int)(PageHeight * scale));
        }

        internal IEnumerable<EngineObject> EditableObjects
        {
            get
            {
                return Objects.Where(o => o.Page == CurrentPage
                    && (EditAllLayers || o.Layer == CurrentLayer)
                    && !Layers.Any(l => l.LayerIndex == o.Layer && (l.Locked || !l.Visible)));
            }
        }

        internal void Select(IEnumerable<EngineObject> objects)
        {
            Selection.Clear();
            Selection.AddRange(objects);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void ClearSelection()
        {
            if (Selection.Count == 0)
                return;
            Selection.Clear();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void Add(EngineObject obj)
        {
            RecordUndo();
            Objects.Add(obj);
            Select(new[] { obj });
        }

        internal EngineObject NewObject(MonetData.ObjectProperty.Base.ObjectPropertyBase property, double width, double height)
        {
            Rect bounds = new Rect((PageWidth - width) / 2, (PageHeight - height) / 2, width, height);
            return new EngineObject(property, bounds, CurrentLayer, CurrentPage);
        }

        // Undo keeps whole copies of the element list, the layers and the calendar's day cells,
        // taken before each change.
        internal class UndoStep
        {
            public List<EngineObject> Objects;
            public List<LayerDesc> Layers;
            public int CurrentLayer;
            public Dictionary<DateTime, CalendarCellContent> CalendarCells;
        }

        internal void RecordUndo()
        {
            UndoStack.Push(Snapshot());
            RedoStack.Clear();
            IsModified = true;
        }

        internal UndoStep Snapshot()
        {
            return new UndoStep
            {
                Objects = Objects.Select(o => o.Clone()).ToList(),
                Layers = Layers.Select(l => EngineObject.CopyOf(l)).ToList(),
                CurrentLayer = CurrentLayer,
                CalendarCells = CalendarCells.ToDictionary(c => c.Key, c => EngineObject.CopyOf(c.Value))
            };
        }

        internal void Restore(UndoStep snapshot)
        {
            Objects.Clear();
            Objects.AddRange(snapshot.Objects);
            Layers.Clear();
            Layers.AddRange(snapshot.Layers);
            CurrentLayer = snapshot.CurrentLayer;
            CalendarCells.Clear();
            foreach (KeyValuePair<DateTime, CalendarCellContent> cell in snapshot.CalendarCells)
                CalendarCells.Add(cell.Key, cell.Value);
            IsModified = true;      // undo and redo change the document too
            Selection.Clear();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        internal T SelectedProperty<T>() where T : class
        {
            return Selection.Select(o => o.Property as T).FirstOrDefault(p => p != null);
        }

        // The copy a preview works on: the selected elements (or, with none selected, those of
        // the current page), all selected, on the same page size.
        internal MonetDocument PreviewCopy()
        {
            MonetDocument copy = new MonetDocument(PathName, LayoutPath);
            copy.DocType = DocType;
            copy.DocumentResourceBasedType = DocumentResourceBasedType;
            copy.FaceDimensions = FaceDimensions.Clone();
            copy.PrintLandscape = PrintLandscape;
            IEnumerable<EngineObject> source = Selection.Count > 0 ? Selection : Objects.Where(o => o.Page == CurrentPage);
            copy.Objects.AddRange(source.Select(o => o.Clone()));
            foreach (EngineObject obj in copy.Objects)
            {
                obj.Page = 0;
                obj.Layer = 0;
            }
            copy.Selection.AddRange(copy.Objects);
            return copy;
        }

        internal MonetCalendar Calendar
        {
            get { return Objects.Select(o => o.Property as MonetCalendar).FirstOrDefault(c => c != null); }
        }

        // A newly opened document's calendars start at the date FeedCalendarDate gives (none is
        // asked for while it is null: the file's dates stay), each showing around it what its
        // kind shows: the month, the week from the culture's first day, the year, or the day.
        private void FeedCalendars()
        {
            if (FeedCalendarDate == null || Calendar == null)
                return;
            DateTime day = FeedCalendarDate().Date;
            DayOfWeek firstDayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            foreach (MonetCalendar calendar in Objects.Select(o => o.Property).OfType<MonetCalendar>())
            {
                DateTime start = day, end = day;
                switch (calendar.CalendarType)
                {
                    case CalendarSubType.Monthly:
                        start = new DateTime(day.Year, day.Month, 1);
                        end = start.AddMonths(1).AddDays(-1);
                        break;
                    case CalendarSubType.Weekly:
                        start = day.AddDays(-(((int)day.DayOfWeek - (int)firstDayOfWeek + 7) % 7));
                        end = start.AddDays(6);
                        break;
                    case CalendarSubType.Yearly:
                        start = new DateTime(day.Year, 1, 1);
                        end = new DateTime(day.Year, 12, 31);
                        break;
                }
                calendar.StartDate = start;
                calendar.EndDate = end;
                calendar.SysStartingDayOfWeek = firstDayOfWeek;
            }
        }
    }
}
