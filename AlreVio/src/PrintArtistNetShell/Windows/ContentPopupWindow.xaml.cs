/*
 * Shows a modal preview of one content item and reports the user's choice through UserAction. When
 * Show_Completed runs, a BackgroundWorker copies the content to a temp file and opens it as a
 * document. Its completion handler builds a view and picks one surface from the document and fold
 * type: a 3D folded card, a booklet spread, a single 2D image, or a paged 2D image driven by a
 * hidden list. Pressing that surface renders a larger face into MagnifiedContainer, and the
 * ZoomMode setter re-measures the visible surface to size the magnifier and place the envelope,
 * return and hint indicators. Setting _closing makes a document that finishes loading late get
 * closed instead of shown.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Input;

using System.ComponentModel;
using System.Threading;
using static Telranix.PrintArtist.UserControls.ElementEditors.NavigationEditor;
using BrowserUtil;
using ContentManagement;
using ContentManagement.Interface;
using AlreVio;
using AlreVio.UserControls.Preview3D;
using MonetData.Enum;
using MonetEngine;
using Image = System.Windows.Controls.Image;
using Panel = System.Windows.Controls.Panel;
using ListBox = System.Windows.Controls.ListBox;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using Point = System.Windows.Point;
using Rect = System.Windows.Rect;
using MessageBox = AlreVio.Windows.StyleMessageBox;

namespace PrintArtistNetShell.Windows
{
    /// <summary>
    /// It can be used for preview of card/PC/PI/PKG. 
    /// </summary>
    public partial class ContentPopupWindow : Window
    {
        # region Member Actions
        
        /// <summary>
        /// Returned to the opener through UserAction. It stays None when the window is closed by
        /// Escape, the close button or the fade-out. Favourite changes record AddFavorite or
        /// RemoveFavorite without closing.
        /// </summary>
        public enum Action { None = 0, Edit, Email, Print, Share, ExportPDF, AddFavorite, RemoveFavorite };   // action user operated

        /// <summary>
        /// Size requested for the normal face thumbnails on every preview surface. Zoom-scale
        /// arguments divide the zoomed size by this value with integer division, so 1024 / 800
        /// yields 1.
        /// </summary>
        private readonly int THUMBNAIL_WIDTH = 800;
        private readonly int THUMBNAIL_HEIGHT = 800;
        /// <summary>
        /// Larger size requested when a face is rendered for MagnifiedContainer.
        /// </summary>
        const int ZOOMED_THUMBNAIL_WIDTH = 1024;
        const int ZOOMED_THUMBNAIL_HEIGHT = 1024;

        # endregion

        #region Member Variables

        /// <summary>
        /// Runs backgroundWorker_DoWork off the UI thread; its handlers are attached in
        /// Show_Completed just before RunWorkerAsync.
        /// </summary>
        private BackgroundWorker _backgroundWorker = new BackgroundWorker();  // used to calculate thumbnails of faces

        /// <summary>
        /// Set in backgroundWorker_RunWorkerCompleted and cleared in Window_Closing; every
        /// thumbnail lookup returns nothing while it is null.
        /// </summary>
        private MonetView _view;                                // show laxs
        private IContent _content;                              // content to view
        /// <summary>
        /// Invoked by AddFav_Click with the content; a true return makes the window re-read
        /// IsFavorite to swap the add and remove buttons.
        /// </summary>
        private HandleFavoriateCallback addFavFunc;             // add curContent to favorite
        private HandleFavoriateCallback removeFavFunc;          // remove curContent from favorite
        /// <summary>
        /// Called with (content to preview, content to come back to) when the envelope indicator is
        /// clicked, and with (ContentBackFromMatchingEnvelope, null) when returning. The window
        /// itself only starts its fade-out.
        /// </summary>
        public HandlePreviewMatchingEnvelopeCallback FuncPreviewMatchingEnvelope;   // handle matching envelope content
                                                                                        // open envelope preview

        private IContent _contentBackFromMatchingEnvelope;      // Make sure there is no build-in envelope
                                                                // card in envelope
        private bool _closing;                                  // It is in closing
        /// <summary>
        /// Loaded lazily by ZoomInCursor; stays null if the resource cannot be read.
        /// </summary>
        private Cursor _zoomInCursor;                           // Zoom in cursor for content view
        /// <summary>
        /// Checked by BeginToZoomCard before any zoom is attempted.
        /// </summary>
        private bool _abou2Zoom = true;
        /// <summary>
        /// Backing value of ZoomMode. SizeChanged re-applies it so the magnifier and indicators
        /// follow the new layout.
        /// </summary>
        private bool _zoomMode;

        #endregion

        #region Constructors and destructors

        # region Constructors and destructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ContentPopupWindow(IContent tii, HandleFavoriateCallback addfav, HandleFavoriateCallback removefav)
        {
            // Must run first, because every named control used below is created by it.
            InitializeComponent();

            // Restores the size last stored by ResizeGrip_Drag.
            this.Width = Properties.Settings.Default.PreviewWindowWidth;
            this.Height = Properties.Settings.Default.PreviewWindowHeight;

            addFavFunc = addfav;
            removeFavFunc = removefav;
            // Lets the window be dragged from any point. Over the booklet, a press that hits one
            // of its visuals is left to the booklet, and only presses on empty booklet area start
            // DragMove. Presses that BeginToZoomCard marks handled never reach this handler.
            this.MouseLeftButtonDown += delegate(object sender, MouseButtonEventArgs e)
            {
                if (System.Windows.Visibility.Visible == previewBooklet.Visibility)
                {
                    Point pos = e.GetPosition(previewBooklet);
                    HitTestResult result = VisualTreeHelper.HitTest(previewBooklet, pos);
                    if (result == null || result.VisualHit == null)
                    {
                        DragMove();
                    }
                }
                else
                {
                    DragMove();                  
                }
            };

            // Checked only in debug builds; the casts below and in other handlers assume a
            // non-null content.
            Debug.Assert(tii != null);
            _content = tii;
            Loaded += new RoutedEventHandler(Window_Loaded);
            Closing += new System.ComponentModel.CancelEventHandler(Window_Closing);

            // Reset so a caller reading UserAction after a close without a choice sees None.
            UserAction = Action.None;

            KeyDown += new KeyEventHandler(ContentPopupWindow_KeyDown);
            SizeChanged += new SizeChangedEventHandler(ContentPopupWindow_SizeChanged);
            // Keeps the open/close label and tooltip in step with the 3D card, and re-measures the
            // zoom layout each time the card changes state.
            preview3d.CardStateChanged += new System.EventHandler(preview3d_CardStateChanged);

            // Hard cast: content that does not implement ILockSupport throws InvalidCastException
            // here. Locked content loses editing, printing and favourites, with greyed labels;
            // trial mode only blocks adding favourites.
            if (((ILockSupport)tii).IsLocked)
            {
                btnArtStudio.IsEnabled = false;
                _textArtStudio.Foreground = Brushes.Gray;
                btnPrintProject.IsEnabled = false;
                _textPrintProject.Foreground = Brushes.Gray;
                btnAddToFav.IsEnabled = false;
                _textAddToFav.Foreground = Brushes.Gray;
            }
			else if (AlreVio.App.IsTrial)
			{
				btnAddToFav.IsEnabled = false;
			}
        }

        /// <summary>
        /// Escape closes the dialog with DialogResult true while UserAction stays None, and the key
        /// is marked handled.
        /// </summary>
        void ContentPopupWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                DialogResult = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Re-running the ZoomMode setter with its current value re-measures the visible preview,
        /// so the magnifier limits and indicator positions fit the new window size.
        /// </summary>
        void ContentPopupWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ZoomMode = _zoomMode;
        }

        # endregion

        # endregion

        #region Public properties

        #region Callback APIS

        # region Callback APIS

        /// <summary>
        /// Preview Matching Envelope API
        /// </summary>
        public IContent ContentBackFromMatchingEnvelope
        {
            get { return _contentBackFromMatchingEnvelope; }
            set { _contentBackFromMatchingEnvelope = value; }
        }

        /// <summary>
        /// True when this window previews a matching envelope reached from another project. That
        /// shows the return indicator and stops ZoomMode from changing the 3D button grid.
        /// </summary>
        bool IsPreviewMatchingEnvelope
        {
            get { return null != _contentBackFromMatchingEnvelope; }
        }

        # endregion

        # region Rendering

        /// <summary>
        /// Loads ZoomIn.cur from application resources on first use. Any exception is swallowed and
        /// null is returned, so a later call tries again and the previews keep their default cursor
        /// meanwhile.
        /// </summary>
        private Cursor ZoomInCursor
        {
            get
            {
                try
                {
                    if (null == _zoomInCursor)
                    {
                        _zoomInCursor = new Cursor(Application.GetResourceStream(new Uri("ResourceLib/Images/ZoomIn.cur", UriKind.RelativeOrAbsolute)).Stream);
                    }
                }
                catch (Exception)
                {
                }
                return _zoomInCursor;
            }
        }

        # endregion

        #endregion

        #endregion

        # region Private properties

        # region Rendering

        /// <summary>
        /// Runs on the worker thread. It copies the content, which must be an IEsdContent, to a new
        /// temp file and opens it, handing the document to the completion handler through e.Result.
        /// MonetDocument.FeedCalendarDate is cleared for the duration of OpenDocument and then
        /// restored. On an exception the message is shown and e.Result stays null, so nothing is
        /// displayed.
        /// </summary>
        void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // get a temporal file
                string tempFileName = System.IO.Path.GetTempFileName();
                IEsdContent esIEsdContent = _content as IEsdContent;
                esIEsdContent.CopyContent(tempFileName);

                MonetDocument.OnFeedCalendarDate dateCBackup = MonetDocument.FeedCalendarDate;
                MonetDocument.FeedCalendarDate = null;
                e.Result = AlreVio.Shell.OpenDocument(tempFileName);
                MonetDocument.FeedCalendarDate = dateCBackup;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Raised through the synchronization context captured by RunWorkerAsync, so controls can
        /// be touched here. A null result leaves no view. If the window is already closing or
        /// fading out, the freshly opened document is closed here, because no view will own it.
        /// Otherwise the document's type picks the preview surface.
        /// </summary>
        void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                MonetDocument document = e.Result as MonetDocument;
                if (null != document)
                {
                    // window is closing, the document is not needed any more
                    if (_closing)
                    {
                        document.Close();
                        return;
                    }

                    MonetView view = MonetView.CreateView(document, false);
                    if (null != view)
                    {
                        // The view is hosted in _viewHolder and stored in _view, which
                        // GetThumbnails and GetFaceThumbnail need for every face render below.
                        _viewHolder.Child = view;
                        view.Measure(new Size(100, 100));
                        _view = view;

                        // Stays true only for document types not handled below and for cards that
                        // are not half- or quarter-fold; those get the paged 2D preview.
                        bool showPages = true;
                        switch (document.DocType)
                        {
                            case PADocumentType.card:
                                switch (document.DocumentResourceBasedType)
                                {
                                    // Half- and quarter-fold cards of the same orientation share
                                    // one 3D card type.
                                    case PADocumentResourceBasedType.halfFoldWide:
                                    case PADocumentResourceBasedType.quarterFoldWide:
                                        ShowCardPreview3D(CardType.HalffoldWide);
                                        showPages = false;
                                        break;
                                    case PADocumentResourceBasedType.halfFoldTall:
                                    case PADocumentResourceBasedType.quarterFoldTall:
                                        ShowCardPreview3D(CardType.HalffoldTall);
                                        showPages = false;
                                        break;
                                }
                                break;
                            // A photo folder shows the content's downloaded thumbnail instead of
                            // rendered faces.
                            case PADocumentType.payphotoFolder:
                                preview2d.Source = (_content as IDownloadableThumbnail).Thumbnail;
                                preview3d.Visibility = Visibility.Collapsed;
                                previewBooklet.Visibility = Visibility.Collapsed;
                                previewList.Visibility = Visibility.Collapsed;
                                showPages = false;
                                break;
                            // Single-surface types show face 0 at the normal thumbnail size as a
                            // still 2D image.
                            case PADocumentType.envelope:
                            case PADocumentType.label:
                            case PADocumentType.sign:
                                {
                                    string faceName = "";
                                    ImageSource source = null;
                                    GetFaceThumbnail(0, ref faceName, THUMBNAIL_WIDTH, THUMBNAIL_HEIGHT, ref source);
                                    preview2d.Source = source;
                                    preview3d.Visibility = Visibility.Collapsed;
                                    previewBooklet.Visibility = Visibility.Collapsed;
                                    previewList.Visibility = Visibility.Collapsed;
                                    showPages = false;
                                    break;
                                }
                            // A booklet shows two sheets side by side, so its control is sized to
                            // twice the first thumbnail's width; a 600-wide first thumbnail gives
                            // 1200. The list must not be empty.
                            case PADocumentType.booklet:
                                {
                                    List<NavigationItemObject> sheets;
                                    GetThumbnails(out sheets);
                                    previewBooklet.Width = sheets[0].Thumbnail.Width * 2;
                                    previewBooklet.Height = sheets[0].Thumbnail.Height;
                                    previewBooklet.ItemsSource = sheets;
                                    preview2d.Visibility = Visibility.Collapsed;
                                    preview3d.Visibility = Visibility.Collapsed;
                                    previewList.Visibility = Visibility.Collapsed;
                                    showPages = false;
                                    break;
                                }
                        }

                        // show the pages one by one in the 2D preview
                        if (showPages)
                        {
                            // Paged 2D mode: previewList holds every page and its SelectedIndex is
                            // the current page, while the list itself stays collapsed and
                            // preview2d shows the selected thumbnail. Previous/next appear only
                            // with two or more pages. With three pages at index 0, previous is
                            // disabled and next is enabled because 3 > 0 + 1.
                            List<NavigationItemObject> pages;
                            GetThumbnails(out pages);
                            previewList.ItemsSource = null;
                            previewList.ItemsSource = pages;
                            if (previewList.Items.Count > 0)
                            {
                                previewList.SelectedIndex = 0;
                                preview2d.Source = (previewList.SelectedItem as NavigationItemObject).Thumbnail;
                                btnPrePreview.Visibility = previewList.Items.Count > 1 ? Visibility.Visible : Visibility.Collapsed;
                                btnNextPreview.Visibility = btnPrePreview.Visibility;
                                btnPrePreview.IsEnabled = previewList.SelectedIndex > 0;
                                btnNextPreview.IsEnabled = previewList.Items.Count > previewList.SelectedIndex + 1;
                            }
                            previewList.Visibility = Visibility.Collapsed;
                            preview2d.Visibility = Visibility.Visible;
                            preview3d.Visibility = Visibility.Collapsed;
                            previewBooklet.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string strTemp = ex.Message;
                MessageBox.Show(strTemp);
            }

            // The loading label is hidden whether or not loading succeeded.
            lblLoading.Visibility = Visibility.Collapsed;

            // Documents other than photo folders can be zoomed and get the zoom cursor. With a
            // photo folder, or with no view at all, the print button is hidden and the button grid
            // drops to three columns.
            if (null != _view && _view.Document.DocType != PADocumentType.payphotoFolder)
            {
                SetPreviewZoomInCursor();
            }
            else if (null != btnPrintProject && null != _uniformGrid)
            {
                _uniformGrid.Columns = 3;
                btnPrintProject.Visibility = Visibility.Collapsed;
            }

            // Queued at Background priority, below layout and render, so ZoomMode measures the
            // preview bounds only after the newly shown surface has been laid out.
            Dispatcher.BeginInvoke(
                new ThreadStart(delegate
                {
                    ZoomMode = false;
                }),
                 System.Windows.Threading.DispatcherPriority.Background);
        }

        /// <summary>
        /// Requires at least four face thumbnails: faces 0 to 3 feed the 3D card, and the first
        /// face's size sets the size of every face.
        /// </summary>
        private void ShowCardPreview3D(CardType cardType)
        {
            List<NavigationItemObject> faces;
            GetThumbnails(out faces);
            preview3d.CardType = cardType;
            preview3d.FaceWidth = faces[0].Thumbnail.Width;
            preview3d.FaceHeight = faces[0].Thumbnail.Height;
            preview3d.Face1 = faces[0].Thumbnail;
            preview3d.Face2 = faces[1].Thumbnail;
            preview3d.Face3 = faces[2].Thumbnail;
            preview3d.Face4 = faces[3].Thumbnail;
            _txtPreview3D.Text = AlreVio.App.StrDict["strOpenCard"];
            preview2d.Visibility = Visibility.Collapsed;
            previewBooklet.Visibility = Visibility.Collapsed;
            previewList.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Applies the same cursor to all four surfaces, since any of them may be the one left
        /// visible.
        /// </summary>
        private void SetPreviewZoomInCursor()
        {
            preview2d.Cursor = ZoomInCursor;
            preview3d.Cursor = ZoomInCursor;
            previewBooklet.Cursor = ZoomInCursor;
            previewList.Cursor = ZoomInCursor;
        }

        /// <summary>
        /// Shows exactly one of the add/remove favourite buttons and shows the return-to-project
        /// grid for matching-envelope previews. It then fades the window in with the aniShow
        /// resource.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            btnAddToFav.Visibility = ShowAddtoFav ? Visibility.Visible : Visibility.Collapsed;
            btnRemoveFav.Visibility = ShowAddtoFav ? Visibility.Collapsed : Visibility.Visible;

            // Show match sku project indicator button
            _gridBackToMainPrj.Visibility = IsPreviewMatchingEnvelope ? Visibility.Visible : Visibility.Collapsed;

            DoubleAnimation dblani = FindResource("aniShow") as DoubleAnimation;
            BeginAnimation(OpacityProperty, dblani);
        }

        /// <summary>
        /// Loading starts here rather than in the constructor; until the worker completes,
        /// lblLoading stays visible and _view is null.
        /// </summary>
        void Show_Completed(object sender, EventArgs e)
        {
            _backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
            _backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Collects one item per face the view can render, in page order, at the normal thumbnail
        /// size. Returns true whenever the page count was read, even if some faces failed and were
        /// skipped, so the list can be shorter than the count. Returns false with an empty list
        /// when there is no view or no count.
        /// </summary>
        private bool GetThumbnails(out List<NavigationItemObject> thumbnails)
        {
            int nCount = 0;
            thumbnails = new List<NavigationItemObject>();
            if (null != _view && _view.FaceNavigationController.GetPageCount(ref nCount))
            {
                string faceName = "";
                ImageSource source = null;
                for (int i = 0; i < nCount; i++)
                {
                    if (GetFaceThumbnail(i, ref faceName, THUMBNAIL_WIDTH, THUMBNAIL_HEIGHT, ref source))
                    {
                        NavigationItemObject item = new NavigationItemObject();
                        item.Description = faceName;
                        item.Thumbnail = source;
                        thumbnails.Add(item);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// For a photo folder, the index and size are ignored and the content's downloaded
        /// thumbnail is returned, leaving faceName unchanged. Otherwise the view renders the
        /// requested face at width x height. Returns false when there is no view or rendering
        /// fails.
        /// </summary>
        private bool GetFaceThumbnail(int index, ref string faceName, int width, int height, ref ImageSource thumbnail)
        {           
            if (null != _view)
            {
                if (_view.Document.DocType == PADocumentType.payphotoFolder)
                {
                    thumbnail = ((IDownloadableThumbnail)(_content)).Thumbnail;
                    return true;
                }
                else
                {
                    if (_view.FaceNavigationController.GetPageThumbnail(index, ref faceName, ref thumbnail, width, height))
                        return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Marks the window as closing so a worker result arriving later is closed unused. It then
        /// destroys the view and clears _view, so later thumbnail lookups return nothing.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _closing = true;

            if (null != _view)
            {
                _view.Destory(true, false);
                _view = null;
            }
        }

        /// <summary>
        /// Starts the aniHide fade-out once; repeated calls while closing do nothing. Setting
        /// _closing here also makes a still-running load discard its document.
        /// </summary>
        private void CloseWindowAnimation()
        {
            if (!_closing)
            {
                _closing = true;
                DoubleAnimation dblani = FindResource("aniHide") as DoubleAnimation;
                BeginAnimation(OpacityProperty, dblani);
            }
        }

        private void Close_Clicked(object sender, MouseButtonEventArgs e)
        {
            CloseWindowAnimation();
        }

        /// <summary>
        /// Setting DialogResult closes the dialog after the fade-out; UserAction keeps whatever
        /// value was set before.
        /// </summary>
        void Hide_Completed(object sender, EventArgs e)
        {
            DialogResult = true;
        }

        /// <summary>
        /// Width is NaN when it was never set, so the current ActualWidth is the starting value.
        /// The new size is clamped to the Min/Max limits: a 700-wide window dragged 100 right with
        /// MinWidth 400 becomes 800, while a drag of -400 stops at 400. Both values go into the
        /// settings that the constructor reads.
        /// </summary>
        private void ResizeGrip_Drag(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            // We need to resize the window here...
            double width = Width;
            if (Double.IsNaN(width))
                width = ActualWidth;
            width += e.HorizontalChange;
            width = Math.Max(width, Double.IsNaN(MinWidth) ? 0 : MinWidth);
            width = Math.Min(width, Double.IsNaN(MaxWidth) ? Double.MaxValue : MaxWidth);
            double height = Height;
            if (Double.IsNaN(height))
                height = ActualHeight;
            height += e.VerticalChange;
            height = Math.Max(height, Double.IsNaN(MinHeight) ? 0 : MinHeight);
            height = Math.Min(height, Double.IsNaN(MaxHeight) ? Double.MaxValue : MaxHeight);
            Width = width;
            Height = height;
            Properties.Settings.Default.PreviewWindowWidth = width;
            Properties.Settings.Default.PreviewWindowHeight = height;

            e.Handled = true;
        }

        #endregion

        #endregion

        #region Public Properties

        /// <summary>
        /// Read by the opener after the dialog closes to learn which button was used.
        /// </summary>
        public Action UserAction { get; set; }

        /// <summary>
        /// True when the content is not yet a favourite, and false for a null content. It is
        /// re-read from the content each time, so it reflects whatever the favourite callbacks
        /// changed.
        /// </summary>
        private bool ShowAddtoFav
        {
            get
            {
                bool addtoFav = false;
                if (null != _content)
                {
                    IFavoriteSupport isupportFav = _content as IFavoriteSupport;
                    addtoFav = !isupportFav.IsFavorite;
                }
                return addtoFav;
            }
        }

        #endregion

        #region Event Response Methodss For User Operations

        #region OK Button Events

        /// <summary>
        /// Each OK-style button sets DialogResult, which ends the modal loop, and then records its
        /// action. The whole handler finishes before ShowDialog returns, so the opener sees the
        /// action.
        /// </summary>
        private void OnEditCard(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            UserAction = Action.Edit;
        }

        private void OnPrintCard(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            UserAction = Action.Print;
        }

        private void OnEmailCard(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            UserAction = Action.Email;
        }

        private void OnExportToPDF(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            UserAction = Action.ExportPDF;
        }

        private void ShareOnFacebook(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            UserAction = Action.Share;
        }

        /// <summary>
        /// Records the action without closing. When the callback reports success, the buttons are
        /// swapped from the content's updated favourite state.
        /// </summary>
        private void AddFav_Click(object sender, RoutedEventArgs e)
        {
            UserAction = Action.AddFavorite;

            if (null != addFavFunc)
            {
                if (addFavFunc(_content))
                {
                    //Show Remove Button
                    btnAddToFav.Visibility = ShowAddtoFav ? Visibility.Visible : Visibility.Collapsed;
                    btnRemoveFav.Visibility = ShowAddtoFav ? Visibility.Collapsed : Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Mirror of AddFav_Click for removal; the window stays open.
        /// </summary>
        private void RemoveFav_Click(object sender, RoutedEventArgs e)
        {
            UserAction = Action.RemoveFavorite;

            if (null != removeFavFunc)
            {
                if (removeFavFunc(_content))
                {
                    //Show Add Button
                    btnAddToFav.Visibility = ShowAddtoFav ? Visibility.Visible : Visibility.Collapsed;
                    btnRemoveFav.Visibility = ShowAddtoFav ? Visibility.Collapsed : Visibility.Visible;
                }
            }
        }

        # endregion

        # region De/Activating IDs: Loading Indicators
        
        /// <summary>
        /// Setting this re-measures the visible preview and re-lays the magnifier and indicators,
        /// so it is also assigned an unchanged value after size or card-state changes.
        /// </summary>
        private bool ZoomMode
        {
            get
            {
                return _zoomMode;
            }
            set
            {
                _zoomMode = value;
                
                // zoom in card preview
                object obj = preview2d;
                // Picks the first visible surface in the order 3D card, booklet, list, falling
                // back to preview2d.
                if (Visibility.Visible == preview3d.Visibility)
                    obj = preview3d;
                else if (Visibility.Visible == previewBooklet.Visibility)
                    obj = previewBooklet;
                else if (Visibility.Visible == previewList.Visibility)
                    obj = previewList;

                // Bounds are in the surface's own coordinates and are empty when it has rendered
                // nothing; then only the magnifier is updated and the indicators are left as they
                // are. Two pixels are added to a non-empty height.
                Rect rectBound = VisualTreeHelper.GetDescendantBounds(obj as Visual);
                if (!rectBound.IsEmpty)
                {
                    rectBound.Height = rectBound.Height + 2;
                }
                if (_zoomMode)
                {
					if (!rectBound.IsEmpty)
					{
						// for 3D preview, the width and height are half of window,
						if (obj == preview3d && !preview3d.IsOpened)
						{
							rectBound.Width = rectBound.Width * 2;
						}
						MagnifiedContainer.MaxHeight = rectBound.Height + 15;
						MagnifiedContainer.MaxWidth = rectBound.Width + 15;
					}
					MagnifiedContainer.Visibility = Visibility.Visible;
                }
                else
                {
                    // Leaving zoom collapses the magnifier and zeroes its limits.
                    MagnifiedContainer.MaxHeight = 0;
                    MagnifiedContainer.MaxWidth = 0;
                    MagnifiedContainer.Visibility = Visibility.Collapsed;
                }

                // Move envelope image to the right side of Max Zoomed Image
                if (!rectBound.IsEmpty)
                {
                    // Width is NaN unless set, and NaN > 0 is false, so each indicator is only
                    // handled when its image has an explicit positive width.
                    if (this._imgIndicatorEnvelope.Width > 0)
                    {
                        // The envelope indicator shows only for content flagged with a matching
                        // envelope, which must implement IMatchSupport, and only outside zoom. Its
                        // grid is widened by two image widths so the image sits right of the
                        // preview.
                        _gridIndicatorEnvelope.Visibility =
                            ((IMatchSupport)_content).Envelope
                            && !_zoomMode ?
                            Visibility.Visible : Visibility.Collapsed;
                        if (_gridIndicatorEnvelope.Visibility == Visibility.Visible)
                        {
                            _gridIndicatorEnvelope.MaxHeight = rectBound.Height;
                            _gridIndicatorEnvelope.MaxWidth = rectBound.Width + _imgIndicatorEnvelope.Width * 2;
                        }
                    }
                    if (this._imgIndicatorReturnBack.Width > 0)
                    {
                        // The return indicator follows IsPreviewMatchingEnvelope and is widened by
                        // 1.7 image widths.
                        _gridIndicatorReturnBack.Visibility =
                            IsPreviewMatchingEnvelope ?
                            Visibility.Visible : Visibility.Collapsed;
                        if (_gridIndicatorReturnBack.Visibility == Visibility.Visible)
                        {
                            _gridIndicatorReturnBack.MaxHeight = rectBound.Height;
                            _gridIndicatorReturnBack.MaxWidth = rectBound.Width + _imgIndicatorReturnBack.Width * 1.7;
                        }
                    }

                    // Hint text is shown for zoomable documents only: the move-mouse tip while the
                    // magnifier is visible, the click tip otherwise. Its limit leaves room for two
                    // text heights plus 4 pixels below the preview.
                    if (_textIndicator.Height > 0 && null != _view && _view.Document.DocType != PADocumentType.payphotoFolder)
                    {
                        _indicatorText.Visibility = Visibility.Visible;
                        if (MagnifiedContainer.Visibility == Visibility.Visible)
                            _textIndicator.Text = AlreVio.App.StrDict["strMoveMouseTip"];
                        else
                            _textIndicator.Text = AlreVio.App.StrDict["strClickImageTip"];
                        _indicatorText.MaxHeight = rectBound.Height + _textIndicator.Height * 2 + 4;
                    }

                    // Outside a matching-envelope preview, the 3D button grid is visible exactly
                    // when the 3D card is.
                    if (btnPreview3D.Height > 0 && !IsPreviewMatchingEnvelope)
                        _grid3DPreviewBtn.Visibility = preview3d.Visibility;
                }
            }
        }

        /// <summary>
        /// Starts the fade-out, then looks up the envelope matching this content by its relative
        /// path. The envelope goes to the callback together with the current content, which becomes
        /// the one to return to. Nothing opens when there is no callback or no match.
        /// </summary>
        private void ImgIndicatorEnvelope_MouseDown(object sender, MouseButtonEventArgs e)
        {
            CloseWindowAnimation();

            if (null != FuncPreviewMatchingEnvelope)
            {
                IContent sku_Content = MatchingTemplateHelper.GetMatchingEnvelopeContent(
                    ((ILaxAexContent)_content).RelativePath);
                if (null != sku_Content)
                {
                    FuncPreviewMatchingEnvelope(sku_Content, _content);
                }
            }
        }

        /// <summary>
        /// Same effect as the return-to-project button.
        /// </summary>
        private void ImgIndicatorReturnBack_MouseDown(object sender, MouseButtonEventArgs e)
        {
            BackToMainProject_Clicked(null, null);
        }

        #endregion

        #region Card Zooming
        
        /// <summary>
        /// Only assigns true; BeginToZoomCard reads _abou2Zoom.
        /// </summary>
        private void Zoom_Click(object sender, RoutedEventArgs e)
        {
            _abou2Zoom = true;
        }

        /// <summary>
        /// Moving the mouse off the magnifier ends zoom mode.
        /// </summary>
        private void MagnifiedContainer_MouseLeave(object sender, MouseEventArgs e)
        {
            Reset_Click(sender, e);
        }

        /// <summary>
        /// Clears the magnified image before leaving zoom, so the next zoom does not start with the
        /// previous picture.
        /// </summary>
        private void Reset_Click(object sender, RoutedEventArgs e)
        {
            MagnifiedContainer.imgMagnified.Source = null;
            ZoomMode = false;
        }
        
        /// <summary>
        /// Chooses which face or faces to render at 1024 for MagnifiedContainer from the visible
        /// surface, then turns zoom mode on. A missing view or a photo folder returns without
        /// marking the event handled, so the press can still drag the window. Any other press is
        /// marked handled, which keeps it from the window's drag handler.
        /// </summary>
        private void BeginToZoomCard(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (null == _view || _view.Document.DocType == PADocumentType.payphotoFolder)
                    return;

                // The press position is shifted by the bound's origin so the magnifier receives it
                // relative to the rendered content.
                Point curMousePoint = e.GetPosition(sender as IInputElement);
                Rect rect = VisualTreeHelper.GetDescendantBounds(sender as Visual);
                curMousePoint.X = curMousePoint.X - rect.Left;
                curMousePoint.Y = curMousePoint.Y - rect.Top;

                // index stays -1 unless a branch picks a single face. Every branch that zooms
                // returns early; anything else falls through to the single-face zoom at the end.
                if (_abou2Zoom)
                {
                    // Get face index
                    int index = -1;

                    // When viewing envelope card,use index
                    if (Visibility.Visible == preview2d.Visibility)
                    {
                        index = 0;
                        if (previewList.Visibility == Visibility.Collapsed && previewList.Items.Count > 0)
                        {
                            MagnifiedContainer.ZoomStartDetail = new ZoomStartDetail(curMousePoint, rect, 1);

                            string faceName = "";
                            ImageSource zoomedImage = null;
                            if (GetFaceThumbnail(previewList.SelectedIndex, ref faceName,
                                ZOOMED_THUMBNAIL_WIDTH, ZOOMED_THUMBNAIL_HEIGHT, ref zoomedImage))
                            {
                                MagnifiedContainer.imgMagnified.Source = zoomedImage;
                            }
                            else
                            {
                                MagnifiedContainer.imgMagnified.Source = preview2d.Source;
                            }

                            ZoomMode = true;
                            e.Handled = true;
                            return;
                        }

                    }
                    // When viewing card, get face by index 1 and 2, then combine them as a whole card
                    else if (Visibility.Visible == preview3d.Visibility)
                    {
                        // A closed card zooms its front, face 0. An open card joins faces 1 and 2
                        // into one image using the card's fold type; if either render or the join
                        // fails, the code falls through to face 0.
                        if (preview3d.IsOpened == false) // Only card shows front
                        {
                            index = 0;
                        }
                        else
                        {
                            ImageSource face3DFrontSource = null, face3DInsideSource = null;
                            string face3DFrontName = "", face3DInsideName = "";
                            if (GetFaceThumbnail(1, ref face3DFrontName,
                                ZOOMED_THUMBNAIL_WIDTH, ZOOMED_THUMBNAIL_HEIGHT, ref face3DFrontSource)
                                && GetFaceThumbnail(2, ref face3DInsideName,
                                    ZOOMED_THUMBNAIL_WIDTH, ZOOMED_THUMBNAIL_HEIGHT, ref face3DInsideSource))
                            {
                                ImageSource combinedImage = null;
                                if (preview3d.CombineFace(preview3d.CardType, face3DFrontSource, face3DInsideSource,
                                    out combinedImage))
                                {
                                    MagnifiedContainer.ZoomStartDetail = new ZoomStartDetail(curMousePoint, rect,
                                        ZOOMED_THUMBNAIL_WIDTH / THUMBNAIL_WIDTH);
                                    MagnifiedContainer.imgMagnified.Source = combinedImage;

                                    ZoomMode = true;
                                    e.Handled = true;
                                    return;
                                }
                            }
                        }
                    }
                    else if (Visibility.Visible == previewBooklet.Visibility)
                    {
                        // Sheet 0 is the cover (face 0) and sheet sheetCount / 2 is the back (the
                        // last face). In between, sheet s joins faces 2s - 1 and 2s. With 8 pages:
                        // sheet 0 gives face 0, sheet 4 gives face 7, and sheet 2 joins faces 3
                        // and 4. Spreads are always joined as a tall half-fold.
                        int sheetCount = 0;
                        if (null != _view)
                            _view.FaceNavigationController.GetPageCount(ref sheetCount);
                        if (previewBooklet.CurrentSheetIndex == 0)
                        {
                            index = 0;
                        }
                        else if (sheetCount / 2 == previewBooklet.CurrentSheetIndex)
                        {
                            index = sheetCount - 1;
                        }
                        else
                        {
                            ImageSource face3DFrontSource = null, face3DInsideSource = null;
                            string face3DFrontName = "", face3DInsideName = "";
                            int rightIndex = previewBooklet.CurrentSheetIndex * 2;
                            int leftIndex = rightIndex - 1;
                            if (GetFaceThumbnail(leftIndex, ref face3DFrontName,
                                ZOOMED_THUMBNAIL_WIDTH, ZOOMED_THUMBNAIL_HEIGHT, ref face3DFrontSource)
                                && GetFaceThumbnail(rightIndex, ref face3DInsideName,
                                    ZOOMED_THUMBNAIL_WIDTH, ZOOMED_THUMBNAIL_HEIGHT, ref face3DInsideSource))
                            {
                                ImageSource combinedImage = null;
                                if (preview3d.CombineFace(CardType.HalffoldTall, face3DFrontSource, face3DInsideSource,
                                    out combinedImage))
                                {
                                    MagnifiedContainer.ZoomStartDetail = new ZoomStartDetail(curMousePoint, rect,
                                        ZOOMED_THUMBNAIL_WIDTH / THUMBNAIL_WIDTH);
                                    MagnifiedContainer.imgMagnified.Source = combinedImage;

                                    ZoomMode = true;
                                    e.Handled = true;
                                    return;
                                }
                            }
                        }
                    }
                    else if (Visibility.Visible == previewList.Visibility)
                    {
                        // Walks up from the visual under the mouse to its ListBoxItem. The zoomed
                        // face comes from the list's SelectedIndex; the hit item's own thumbnail
                        // is only the fallback when that render fails. A press outside any item
                        // falls through to face 0.
                        HitTestResult result = VisualTreeHelper.HitTest(previewList, e.GetPosition(previewList));
                        if (result != null && result.VisualHit != null)
                        {
                            for (DependencyObject ele = result.VisualHit as UIElement; ele != null;
                                ele = VisualTreeHelper.GetParent(ele))
                            {
                                if (ele is ListBoxItem)
                                {
                                    ListBoxItem item = ele as ListBoxItem;
                                    NavigationItemObject data = item.DataContext as NavigationItemObject;

                                    MagnifiedContainer.ZoomStartDetail = new ZoomStartDetail(curMousePoint, rect, 1);

                                    string faceName = "";
                                    ImageSource zoomedImage = null;
                                    if (GetFaceThumbnail(previewList.SelectedIndex, ref faceName,
                                        ZOOMED_THUMBNAIL_WIDTH, ZOOMED_THUMBNAIL_HEIGHT, ref zoomedImage))
                                    {
                                        MagnifiedContainer.imgMagnified.Source = zoomedImage;
                                    }
                                    else
                                    {
                                        MagnifiedContainer.imgMagnified.Source = data.Thumbnail;
                                    }

                                    ZoomMode = true;
                                    e.Handled = true;
                                    return;
                                }
                            }
                        }
                    }

                    // Fallback: face 0 when no branch chose an index. If this render also fails,
                    // zoom stays off but the event is still marked handled.
                    index = -1 == index ? 0 : index;
                    {
                        ImageSource zoomedImage = null;
                        string faceName = "";
                        if (GetFaceThumbnail(index, ref faceName,
                            ZOOMED_THUMBNAIL_WIDTH, ZOOMED_THUMBNAIL_HEIGHT, ref zoomedImage))
                        {
                            MagnifiedContainer.ZoomStartDetail = new ZoomStartDetail(curMousePoint, rect,
                                ZOOMED_THUMBNAIL_WIDTH / THUMBNAIL_WIDTH);
                            MagnifiedContainer.imgMagnified.Source = zoomedImage;
                            ZoomMode = true;
                        }
                    }
                }
                e.Handled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The three surface handlers share one routine. As Preview handlers they run on the
        /// tunnelling pass, before the bubbling MouseLeftButtonDown.
        /// </summary>
        private void Card3D_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            BeginToZoomCard(sender, e);
        }

        private void Card2D_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            BeginToZoomCard(sender, e);
        }

        private void CardBooklet_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            BeginToZoomCard(sender, e);
        }

        #endregion

        #region 3D Preview Button

        /// <summary>
        /// Toggles the 3D card; the label update and zoom reset follow from CardStateChanged.
        /// </summary>
        private void Preview3DAction_Clicked(object sender, RoutedEventArgs e)
        {
            if (preview3d.IsOpened)
            {
                preview3d.CloseCard();
            }
            else
            {
                preview3d.OpenCard();
            }
        }

        /// <summary>
        /// Fades out and reopens the project this envelope was reached from, passing null because
        /// there is nothing to return to from there.
        /// </summary>
        private void BackToMainProject_Clicked(object sender, RoutedEventArgs e)
        {
            CloseWindowAnimation();

            if (null != FuncPreviewMatchingEnvelope && null != ContentBackFromMatchingEnvelope)
            {
                FuncPreviewMatchingEnvelope(ContentBackFromMatchingEnvelope, null);
            }
        }

        /// <summary>
        /// The label offers the opposite of the current state. Zoom is turned off because an opened
        /// card has a different footprint from a closed one, and the setter re-measures it.
        /// </summary>
        private void preview3d_CardStateChanged(object sender, System.EventArgs e)
        {
            if (preview3d.IsOpened)
            {
                _txtPreview3D.Text = AlreVio.App.StrDict["strShowFront"];
                this.btnPreview3D.ToolTip = AlreVio.App.StrDict["strCloseCard"];
            }
            else
            {
                _txtPreview3D.Text = AlreVio.App.StrDict["strOpenCard"];
                this.btnPreview3D.ToolTip = AlreVio.App.StrDict["strOpenCard"];
            }
            ZoomMode = false;
        }

        #endregion

        # region Clicking Close Button

        /// <summary>
        /// Routes through Close_Clicked so the close button and the close image both use the
        /// fade-out.
        /// </summary>
        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            Close_Clicked(null, null);
        }
        
        # endregion

        # region Preview List

        /// <summary>
        /// Steps the hidden list's selection and shows that page. There is no bounds check here;
        /// the enabled states set below keep the index in range. With three pages at index 1, next
        /// moves to 2 and then disables itself because 3 &gt; 3 is false.
        /// </summary>
        private void btnPrePreview_Click(object sender, RoutedEventArgs e)
        {
            previewList.SelectedIndex -= 1;
            preview2d.Source = ((NavigationItemObject)previewList.SelectedItem).Thumbnail;
            btnPrePreview.IsEnabled = previewList.SelectedIndex > 0;
            btnNextPreview.IsEnabled = previewList.Items.Count > previewList.SelectedIndex + 1;
        }

        /// <summary>
        /// Mirror of btnPrePreview_Click in the forward direction.
        /// </summary>
        private void btnNextPreview_Click(object sender, RoutedEventArgs e)
        {
            previewList.SelectedIndex += 1;
            preview2d.Source = ((NavigationItemObject)previewList.SelectedItem).Thumbnail;
            btnPrePreview.IsEnabled = previewList.SelectedIndex > 0;
            btnNextPreview.IsEnabled = previewList.Items.Count > previewList.SelectedIndex + 1;
        }

        # endregion

        #endregion Event Response Methods
    }
}
