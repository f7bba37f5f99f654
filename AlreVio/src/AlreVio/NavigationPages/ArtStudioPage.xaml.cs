using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using ContentManagement.Interface;
using MonetData.Enum;
using MonetData.ObjectProperty.Base;
using MonetEngine;
using MonetFramework;
using MonetShell.Commands;
using AlreVio.Toolbar;
using AlreVio.Windows;

namespace AlreVio.NavigationPages
{
    /// <summary>
    /// The art studio: hosts the view of the open document, which is the application's active
    /// view, and over it the context toolbar for the selection (photo frame, photo, or the object
    /// toolbar for anything else).
    /// </summary>
    public partial class ArtStudioPage : UserControl
    {
        private MonetView _view;

        static ArtStudioPage()
        {
            // A calendar of a newly opened document starts at today's date.
            MonetDocument.FeedCalendarDate = delegate { return DateTime.Today; };
        }

        public ArtStudioPage()
        {
            InitializeComponent();

            // Registered before any view is active, so each toolbar is hooked to every view the
            // application makes active.
            MonetApplication.Me.AddViewEventConsumer(_objectToolbar);
            MonetApplication.Me.AddViewEventConsumer(_photoToolbar);
            MonetApplication.Me.AddViewEventConsumer(_photoFrameToolbar);
        }

        /// <summary>
        /// The view of the open document; null before anything was opened.
        /// </summary>
        public MonetView ActiveView
        {
            get
            {
                return _view;
            }
        }

        /// <summary>
        /// data is what to open: a file path (saved project or template file), a catalogue item
        /// (downloaded first when it is not on disk), a document, or the view itself coming back
        /// from another page. Null keeps the document that is open. A new document replaces the
        /// open one, whose view is destroyed. Throws when the item can't be opened; the states
        /// show the message and stay where they were.
        /// </summary>
        public void ReloadArtStudio(object data)
        {
            MonetView view = data as MonetView;
            if (view == null && data != null)
            {
                MonetDocument doc = data as MonetDocument;
                if (doc == null && data is string)
                {
                    doc = Shell.OpenDocument(data as string);
                }
                else if (doc == null && data is IContent)
                {
                    doc = OpenContent(data as IContent);
                }

                // A file that is not there or can't be read opens no document.
                if (doc == null)
                {
                    throw new InvalidOperationException(App.StrDict["strCannotOpenContent"]);
                }
                view = MonetView.CreateView(doc, false);
            }

            if (view != null && view != _view)
            {
                CloseActiveView();
                _view = view;
                _view.ObjectSelected += new MonetView.ObjectSelectEventHandler(view_ObjectSelected);
                _view.ObjectSelectionCleared += new MonetView.ObjectSelectionClearedEventHandler(view_ObjectSelectionCleared);
            }

            if (_view != null)
            {
                // A view handed in by another page may still sit in that page's holder.
                Decorator holder = HolderOf(_view);
                if (holder != null && holder != viewHolder)
                    holder.Child = null;
                if (viewHolder.Child != _view)
                    viewHolder.Child = _view;

                MonetApplication.Me.ActiveView = _view;
                ShowToolbarFor(_view.SelectionType);
            }
        }

        /// <summary>
        /// A locked item (outside the trial or an uninstalled card pack) is refused. The item is
        /// copied to a temporary file, so saving it asks for a name.
        /// </summary>
        private MonetDocument OpenContent(IContent content)
        {
            ILockSupport lockable = content as ILockSupport;
            if (lockable != null && lockable.IsLocked)
            {
                throw new InvalidOperationException(App.StrDict["strContentLocked"]);
            }

            IEsdContent item = content as IEsdContent;
            if (item == null || !ContentDownloadAdapter.DownloadContent(item))
            {
                throw new InvalidOperationException(App.StrDict["strCannotOpenContent"]);
            }

            string tempFile = Path.GetTempFileName();
            item.CopyContent(tempFile);
            return Shell.OpenDocument(tempFile);
        }

        private static Decorator HolderOf(FrameworkElement element)
        {
            return element.Parent as Decorator;
        }

        /// <summary>
        /// While the document has changes not saved, the user is asked whether to save first; Cancel
        /// keeps the studio open.
        /// </summary>
        public bool CanLeave()
        {
            if (_view == null || !_view.Document.IsModified)
                return true;

            MessageBoxResult result = StyleMessageBox.Show(App.StrDict["strSaveChangesBeforeLeaving"], App.StrDict["strWarning"], MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.Cancel)
                return false;

            if (result == MessageBoxResult.Yes)
            {
                DocumentCommands.SaveCommand.Execute(null, App.Shell);
                // A Save As that was cancelled (or refused), a failed save or the trial's prompt
                // leave the document changed: stay.
                if (_view.Document.IsModified)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Ends any photo-frame editing. The view stays open and active: the e-card, share and
        /// print pages work on its document, and going back shows it again as it was.
        /// </summary>
        public void LeaveArtStudio()
        {
            EndPhotoFrameEditing.DoIt();
        }

        /// <summary>
        /// Destroys the view and closes its document.
        /// </summary>
        public void CloseActiveView()
        {
            if (_view == null)
                return;

            try
            {
                _view.ObjectSelected -= new MonetView.ObjectSelectEventHandler(view_ObjectSelected);
                _view.ObjectSelectionCleared -= new MonetView.ObjectSelectionClearedEventHandler(view_ObjectSelectionCleared);
                Decorator holder = HolderOf(_view);
                if (holder != null)
                    holder.Child = null;
                _view.Destory(true, true);
            }
            catch (Exception)
            {
            }
            _view = null;
        }

        void view_ObjectSelected(ObjectPropertyBase selectedElement)
        {
            if (_view != null)
                ShowToolbarFor(_view.SelectionType);
        }

        void view_ObjectSelectionCleared()
        {
            ShowToolbarFor(SelectionType.None);
        }

        private void ShowToolbarFor(SelectionType selection)
        {
            IContextToolbar photoFrame = _photoFrameToolbar;
            IContextToolbar photo = _photoToolbar;
            IContextToolbar objects = _objectToolbar;

            photoFrame.VisualStatus = (selection == SelectionType.PhotoFrame || selection == SelectionType.PhotoPlaceholder) ? Visibility.Visible : Visibility.Collapsed;
            photo.VisualStatus = (selection == SelectionType.Photo) ? Visibility.Visible : Visibility.Collapsed;
            objects.VisualStatus = (photoFrame.VisualStatus == Visibility.Visible || photo.VisualStatus == Visibility.Visible) ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// The date range a calendar of the given kind shows around the date set: its month, its
        /// week (from the culture's first day of week), the day, or its year.
        /// </summary>
        public static void InitCalendarDates(CalendarSubType type, DateTime set, out DayOfWeek firstDayOfWeek, out DateTime startDate, out DateTime endDate)
        {
            firstDayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            DateTime day = set.Date;

            switch (type)
            {
                case CalendarSubType.Monthly:
                    startDate = new DateTime(day.Year, day.Month, 1);
                    endDate = startDate.AddMonths(1).AddDays(-1);
                    break;

                case CalendarSubType.Weekly:
                    int back = ((int)day.DayOfWeek - (int)firstDayOfWeek + 7) % 7;
                    startDate = day.AddDays(-back);
                    endDate = startDate.AddDays(6);
                    break;

                case CalendarSubType.Yearly:
                    startDate = new DateTime(day.Year, 1, 1);
                    endDate = new DateTime(day.Year, 12, 31);
                    break;

                default:
                    startDate = day;
                    endDate = day;
                    break;
            }
        }
    }
}
