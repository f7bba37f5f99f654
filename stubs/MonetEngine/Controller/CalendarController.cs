// Stand-in for MonetEngine.Controller.CalendarController: the calendar of the document (its dates
// and grid lines) and what the user put in its day cells (see CalendarCellContent).
using System;
using System.IO;
using System.Linq;
using MonetData.ObjectProperty.ElementProperty;
using MonetData.Struct;

namespace MonetEngine.Controller
{
    public partial class CalendarController
    {
        private readonly MonetDocument _document;

        internal CalendarController(MonetDocument document)
        {
            _document = document;
        }

        private MonetCalendar Calendar
        {
            get { return _document.SelectedProperty<MonetCalendar>() ?? _document.Calendar; }
        }

        // The day's cell, about to be changed: an undo step is recorded first.
        private CalendarCellContent Cell(DateTime date)
        {
            _document.RecordUndo();
            CalendarCellContent cell;
            if (!_document.CalendarCells.TryGetValue(date.Date, out cell))
            {
                cell = new CalendarCellContent();
                _document.CalendarCells[date.Date] = cell;
            }
            return cell;
        }

        /// <summary>Selects the calendar of the page being edited; false when it has none.</summary>
        public bool SelectCalendarOnPage()
        {
            EngineObject calendar = _document.Objects.FirstOrDefault(o => o.Page == _document.CurrentPage && o.Property is MonetCalendar);
            if (calendar == null)
                return false;
            _document.Select(new[] { calendar });
            return true;
        }

        /// <summary>
        /// A copy of the selected calendar, or else of the document's; null when there is none. The
        /// style dialog writes into the gridlines it is given, so they are the copy's own.
        /// </summary>
        public MonetCalendar GetCalendarProperties()
        {
            MonetCalendar copy = EngineObject.CopyOf(Calendar);
            if (copy != null)
            {
                copy.GridlineProperties = EngineObject.CopyOf(copy.GridlineProperties);
                copy.HeaderGridlineProperties = EngineObject.CopyOf(copy.HeaderGridlineProperties);
            }
            return copy;
        }

        public void DoSetCalendarDateRange(DateTime startDate, DateTime endDate, DayOfWeek firstDayOfWeek)
        {
            MonetCalendar calendar = Calendar;
            if (calendar == null)
                return;
            _document.RecordUndo();
            calendar.StartDate = startDate;
            calendar.EndDate = endDate;
            calendar.SysStartingDayOfWeek = firstDayOfWeek;
        }

        public void DoChangeGridlineProperties(MonetCalendar.Gridline gridline)
        {
            MonetCalendar calendar = Calendar;
            if (calendar == null)
                return;
            _document.RecordUndo();
            calendar.GridlineProperties = EngineObject.CopyOf(gridline);
        }

        public void DoChangeHeaderGridlineProperties(MonetCalendar.Gridline gridline)
        {
            MonetCalendar calendar = Calendar;
            if (calendar == null)
                return;
            _document.RecordUndo();
            calendar.HeaderGridlineProperties = EngineObject.CopyOf(gridline);
        }

        public void DoChangeItemCellText(DateTime date, string text)
        {
            Cell(date).Text = text;
        }

        public void DoApplyStyleCellItemText(DateTime date, MonetCalendar.TextStyle textStyle)
        {
            Cell(date).TextStyle = EngineObject.CopyOf(textStyle);
        }

        public void DoChangeCellUserTextSize(DateTime date, float size)
        {
            Cell(date).TextSize = size;
        }

        public void DoApplyStyleCellItemGraphic(float size, MonetCalendar.TblHorizontalAlignment horizontalAlignment,
            MonetCalendar.TblVerticalAlignment verticalAlignment, DateTime date)
        {
            CalendarCellContent cell = Cell(date);
            cell.GraphicSize = size;
            cell.GraphicHorizontalAlignment = horizontalAlignment;
            cell.GraphicVerticalAlignment = verticalAlignment;
        }

        public void DoInsertDayCellImportGraphic(string fileName, DateTime date)
        {
            CalendarCellContent cell = Cell(date);
            cell.GraphicFile = PageImages.CopyToTemp(fileName);
            cell.LibraryGraphic = null;
        }

        public void DoInsertDayCellRepGraphic(AEXLAXLocation location, DateTime date)
        {
            CalendarCellContent cell = Cell(date);
            cell.LibraryGraphic = InsertController.LibraryPath(location);
            cell.GraphicFile = null;
        }

        public void DoRemoveDayCellGraphic(DateTime date)
        {
            CalendarCellContent cell = Cell(date);
            cell.GraphicFile = null;
            cell.LibraryGraphic = null;
        }

        /// <summary>Only a picture of the user's can be edited; a library graphic can't.</summary>
        public bool CanEditGraphic(DateTime date)
        {
            CalendarCellContent cell;
            return _document.CalendarCells.TryGetValue(date.Date, out cell)
                && !string.IsNullOrEmpty(cell.GraphicFile) && File.Exists(cell.GraphicFile);
        }

        /// <summary>A copy of the cell's picture in a new temporary file; null when it has none.</summary>
        public string GetGraphicAsTempFile(DateTime date)
        {
            if (!CanEditGraphic(date))
                return null;
            string source = _document.CalendarCells[date.Date].GraphicFile;
            string tempFile = Path.Combine(Path.GetTempPath(), "MonetEngine_" + Guid.NewGuid().ToString("N") + Path.GetExtension(source));
            File.Copy(source, tempFile, true);
            return tempFile;
        }
    }
}
