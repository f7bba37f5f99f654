/*
 * Lets the user fill a sticker sheet from a chosen sticker document. ReloadSticker opens the
 * chosen content into a MonetView inside viewHolder and reads its face dimensions into
 * _dimensions. It then fills the sticker list by keyword search and sets up the table grid from
 * those dimensions. The sticker type, taken from the document name, picks both the search keyword
 * and the table layout. Clicking a list item makes it the table's drop data; btnNext_Click then
 * places each assigned sticker cell by cell, saves the result to a temp file and opens a copy in
 * the art studio. The list browser runs only while the page is visible.
 */
namespace AlreVio.NavigationPages {
    using ContentManagement.Interface;
    using AlreVio.UserControls;
    using MonetData.Struct;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    public partial class StickerPage : UserControl {
        private BrowserScrollHelper _browserHelper;

        /// <summary>
        /// Set by ReloadSticker, and null if the data passed there is not an IContent;
        /// GetStickerType reads its Name, so the library and table setup need it set first.
        /// </summary>
        IContent _currentDocument;
        /// <summary>
        /// The sheet view currently shown in viewHolder; btnNext_Click places stickers into it and
        /// saves its document.
        /// </summary>
        MonetEngine.MonetView _view;

        /// <summary>
        /// Creates the helper on first use, bound to lstStickers, so every caller shares one
        /// instance.
        /// </summary>
        private BrowserScrollHelper BrowserHelper {
            get {
                if(this._browserHelper == null) {
                    this._browserHelper = new BrowserScrollHelper(this.lstStickers);
                }
                return this._browserHelper;
            }
        }

        /// <summary>
        /// Only appended to, with one width/height line per sticker previewed in designer mode.
        /// </summary>
        StringBuilder debugOutput = new StringBuilder();

        /// <summary>
        /// Holds default values until ReloadSticker fills it from the view; every size, margin and
        /// count getter below reads from it.
        /// </summary>
        MonetData.Struct.FaceDimensions _dimensions = new MonetData.Struct.FaceDimensions();

        public StickerPage() {
            InitializeComponent();

            this.IsVisibleChanged += this.StickerPage_IsVisibleChanged;
            this.Loaded += Page_Loaded;
        }

        void Page_Loaded(object sender, RoutedEventArgs e) {
            // With A4 configured, the logo comes from the Logo_UK resource; otherwise the logo set
            // in XAML stays. If that resource is not a BitmapImage, the as cast gives null and the
            // image is cleared.
            if(Telranix.PrintArtist.InterOp.ConfigReader.PaperSizeIsA4()) {
                this._imgLogo.Source = Application.Current.FindResource("Logo_UK") as BitmapImage;
            }
        }

        void StickerPage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e) {
            // NewValue is true when the page becomes visible, so the browser runs only while the
            // page is shown.
            if(((bool)e.NewValue)) {
                BrowserHelper.StartBrowser();
            }
            else {
                BrowserHelper.StopBrowser();
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e) {
            BrowserHelper.StopBrowser();
        }

        void SetStickerTable() {
            // Every argument comes from _dimensions or the document name, so this must run after
            // ReloadSticker has read the face dimensions.
            this.table.Init(GetRowCount(), GetColumnCount(), GetPaperSize(), GetStickerSize(), GetMargin(),
                            GetStickerType());
        }

        void SetStickerLibrary() {
            // If no sticker root is found, the list keeps its current items.
            ContentManagement.Interface.IStorageCategory libRoot = SubContentRoot.GetSubLayoutRoot(SubContentRoot._Sticker);

            StickerType type = GetStickerType();
            string searchString = null;

            // Maps the type to a search keyword; Unknown leaves searchString null, and that null
            // is passed to the keyword query as is.
            switch (type) {
                case StickerType.Horizontal:
                    searchString = "Horizontal";
                    break;

                case StickerType.BigRound:
                    searchString = "BigRound";
                    break;

                case StickerType.SmallRound:
                    searchString = "SmallRound";
                    break;

                case StickerType.LargeRound:
                    searchString = "LargeRound";
                    break;

                case StickerType.Square:
                    searchString = "Square";
                    break;

                case StickerType.Vertical:
                    searchString = "Vertical";
                    break;

                case StickerType.Unknown:
                    break;
            }

            if (libRoot != null) {
                ContentManagement.Interface.IUICategory uiRoot = ContentRoot.GenerateUICategory(libRoot);

                // The engine is built over LayoutRoot; the keyword IDs found for searchString then
                // drive DoSearch within uiRoot.
                ZenmezoSearchEngine engine = new ZenmezoSearchEngine(ContentRoot.LayoutRoot);
                List<int> keywordIDs = engine.QueryKeywordIDs(searchString, true);

                // The browser helper is paused while the list's ItemsSource is replaced and
                // resumed afterwards.
                this.BrowserHelper.Pause();
                this.lstStickers.ItemsSource = engine.DoSearch(uiRoot, keywordIDs);
                this.BrowserHelper.Resume();
            }
        }

        int GetRowCount() {
            return this._dimensions.ItemsDown;
        }

        int GetColumnCount() {
            return this._dimensions.ItemsAcross;
        }

        Size GetPaperSize() {
            return new Size(this._dimensions.canvasProps.Width, this._dimensions.canvasProps.Height);
        }

        Rect GetMargin() {
            // The four margins go into the Rect's X, Y, Width and Height slots in that order, so
            // Width and Height here hold the right and bottom margins, not sizes.
            return new Rect(this._dimensions.canvasProps.LeftMargin, this._dimensions.canvasProps.TopMargin,
                            this._dimensions.canvasProps.RightMargin, this._dimensions.canvasProps.BottomMargin);
        }

        StickerType GetStickerType() {
            // Checks run in order on the lower-cased name, so the first match wins: a name such as
            // "Square Horizontal" gives Square, because square is tested before horizontal.
            string name = _currentDocument.Name.ToLower();

            if (name.Contains("small round"))
                return StickerType.SmallRound;
            else if (name.Contains("big round"))
                return StickerType.BigRound;
            else if (name.Contains("large round"))
                return StickerType.LargeRound;
            else if (name.Contains("square"))
                return StickerType.Square;
            else if (name.Contains("horizontal"))
                return StickerType.Horizontal;
            else if (name.Contains("vertical"))
                return StickerType.Vertical;

            return StickerType.Unknown;
        }

        Size GetStickerSize() {
            return new Size(this._dimensions.ItemWidth, this._dimensions.ItemHeight);
        }


        internal void ReloadSticker(object data) {
            // The debug pane is hidden unless designer mode is on.
            if(!MonetEngine.Controller.UserPreferenceController.ApplicationDesignerMode) {
                this.debugPane.Visibility = System.Windows.Visibility.Collapsed;
            }

            _currentDocument = data as IContent;

            // The previous view is torn down before the new one takes its place.
            this.CloseActiveView();
            // Returns null when the content is not an IEsdContent or its download fails; the steps
            // below expect a view.
            this._view = this.LoadDocIntoView(_currentDocument);

            this.viewHolder.Child = this._view;

            // Layout is updated so the newly placed view is laid out before its face dimensions
            // are read.
            App.Shell.UpdateLayout();

            this._view.DimensionsController.GetFaceDimensions(ref this._dimensions, true);

            // Each label's format string comes from the string dictionary, with the holder size as
            // its argument.
            stickerHolderHeight.Text = string.Format(App.StrDict["strStickerHolderHeight"],
                                                     this._dimensions.ItemHeight);
            stickerHolderWidth.Text = string.Format(App.StrDict["strStickerHolderWidth"],
                                                    this._dimensions.ItemWidth);

            // The library and the table are both set up from the new document and dimensions, so
            // they must follow the measurement above.
            SetStickerLibrary();
            SetStickerTable();
        }

        MonetEngine.MonetView LoadDocIntoView(IContent content) {
            MonetEngine.MonetView view = null;

            IEsdContent item = content as IEsdContent;
            if(item != null) {
                // GetTempFileName creates an empty file; CopyContent writes the downloaded content
                // into it, and the shell opens the document from that path.
                string tempFile = Path.GetTempFileName();
                bool result = ContentDownloadAdapter.DownloadContent(item);
                if(result) {
                    //Copy the raw stream to file            
                    item.CopyContent(tempFile);

                    MonetEngine.MonetDocument doc = Shell.OpenDocument(tempFile);
                    view = MonetEngine.MonetView.CreateView(doc, false);
                }
            }

            return view;
        }

        void btnNext_Click(object sender, RoutedEventArgs e) {
            // Visits every row and column of the sheet grid.
            for(int row = 0; row < this.GetRowCount(); row++) {
                for(int col = 0; col < this.GetColumnCount(); col++) {
                    // A cell with no sticker, or one that is not an IEsdContent, gives null and
                    // the cell is cleared below.
                    var file = this.table.GetSticker(row, col) as IEsdContent;

                    bool success = false;
                    if(file != null) {
                        // Shows a wait cursor while this cell downloads and is placed, then
                        // restores the previous cursor.
                        var cursor = this.Cursor;
                        this.Cursor = Cursors.Wait;
                        if(ContentDownloadAdapter.DownloadContent(file)) {
                            // Any exception in copying, opening or placing leaves success false;
                            // the empty catch swallows it and the cell is cleared.
                            try {
                                string tempFile = Path.GetTempFileName();
                                file.CopyContent(tempFile);

                                MonetEngine.MonetDocument doc = Shell.OpenDocument(tempFile);

                                this._view.StickerController.PlaceSticker(doc, row, col);
                                // Once the sticker is placed, its source document is closed and
                                // its temp file deleted.
                                doc.Close();
                                File.Delete(tempFile);
                                success = true;
                            }
                            catch {
                            }
                        }

                        this.Cursor = cursor;
                    }

                    // Clears every cell that has no sticker assigned or whose sticker failed to
                    // load or place.
                    if(!success) {
                        this._view.StickerController.RemoveSticker(row, col);
                    }
                }
            }

            // The finished sheet is saved to one temp file, and a second temp copy of it is what
            // the art studio opens.
            string newDestFile = Path.GetTempFileName();
            this._view.Document.SaveAs(newDestFile);

            string fileToOpen = Path.GetTempFileName();
            File.Copy(newDestFile, fileToOpen, true);
            App.NavigationService.GotoArtStudio(fileToOpen);
        }

        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            Shell.BrowserZENMEZOOnline();
        }

        private void lstStickers_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            // Hit-tests the click point and walks up the visual tree to the enclosing ListBoxItem.
            HitTestResult hitTest = VisualTreeHelper.HitTest(lstStickers, e.GetPosition(lstStickers));
            if(hitTest != null && hitTest.VisualHit != null) {
                DependencyObject depObj = hitTest.VisualHit as UIElement;
                while(depObj != null) {
                    if(depObj is ListBoxItem) {
                        ListBoxItem listItem = depObj as ListBoxItem;
                        IContent data = listItem.DataContext as IContent;
                        // Clicking the item already set as drop data cancels it: the item is
                        // deselected, the drop data and source are cleared and both cursors are
                        // reset. Clicking any other item makes it the drop data.
                        if(data == this.table.DropData) {
                            listItem.IsSelected = false;
                            this.table.DropData = null;
                            this.table.DropSource = null;

                            StickerTable.ChangeCursor(this.table, null);
                            StickerTable.ChangeCursor(this.lstStickers, null);
                        }
                        else {
                            listItem.IsSelected = true;
                            this.table.DropData = data;
                            this.table.DropSource = this.lstStickers;

                            StickerTable.ChangeCursor(this.table, data);
                            StickerTable.ChangeCursor(this.lstStickers, data);
                        }

                        // Marking the preview event handled keeps the ListBox's own click handling
                        // from running, so selection is set only by this code.
                        e.Handled = true;
                        break;
                    }
                    else {
                        depObj = VisualTreeHelper.GetParent(depObj);
                    }
                }
            }
        }

        private void lstStickers_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // The size preview runs only in designer mode and not in the ESD version.
            if(!MonetEngine.Controller.UserPreferenceController.ApplicationDesignerMode || Shell.ESDVersion) {
                return;
            }

            IEsdContent content = this.lstStickers.SelectedItem as IEsdContent;
            // With nothing selected, the size labels are cleared.
            if(content == null) {
                stickerHeight.Text = null;
                stickerWidth.Text = null;

                return;
            }

            try {
                this.stickerName.Text = (content as IContent).Name;

                // The previous preview view is destroyed and its temp document file deleted before
                // the new one is loaded.
                if(this.tempStickerHolder.Child != null) {
                    string filePath = (this.tempStickerHolder.Child as MonetEngine.MonetView).Document.PathName;

                    (this.tempStickerHolder.Child as MonetEngine.MonetView).Destory(true, false);

                    File.Delete(filePath);
                }

                // The selected sticker is copied to a temp file, opened into a white-backed
                // preview view and measured; its size is shown and a line is added to debugOutput.
                string tempFilePath = Path.GetTempFileName();
                content.CopyContent(tempFilePath);

                MonetEngine.MonetDocument doc = Shell.OpenDocument(tempFilePath);

                MonetEngine.MonetView view = MonetEngine.MonetView.CreateView(doc, false);
                view.SetWorkspaceColor(Colors.White);
                this.tempStickerHolder.Child = view;

                App.Shell.UpdateLayout();

                FaceDimensions dim = new FaceDimensions();
                view.DimensionsController.GetFaceDimensions(ref dim, true);

                stickerHeight.Text = string.Format(App.StrDict["strStickerHolderHeight"],
                                                   dim.ItemHeight);
                stickerWidth.Text = string.Format(App.StrDict["strStickerHolderWidth"],
                                                  dim.ItemWidth);

                debugOutput.AppendLine(string.Format(App.StrDict["strWidthHeightEqual"],
                                    (content as IContent).Name, dim.ItemWidth, dim.ItemHeight));
            }
            catch { }
        }

        /// <summary>
        /// The view is detached from viewHolder before it is destroyed. Exceptions are swallowed,
        /// so if Destory throws, _view keeps its old reference.
        /// </summary>
        public void CloseActiveView() {
            try {
                if(this._view != null) {
                    this.viewHolder.Child = null;
                    this._view.Destory(true, true);
                    this._view = null;
                }
            }
            catch(Exception) {
            }
        }
    }
}
