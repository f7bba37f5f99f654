/*
 * Shows a compiled HTML help file in a window with contents, index and full-text search tabs
 * beside a web browser. When the window loads, OpenChm reads the file through HtmlHelpSystem,
 * drops the tabs the file has no data for, and fills the tree and the index list through BuildTOC
 * and BuildIndex. Every selection path then ends in NavigateBrowser. The index list and the
 * look-for text box drive each other, so each handler detaches the other's handler while it
 * writes. Closing only hides the window, so the instance and its loaded file stay alive.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using HtmlHelp;
using HtmlHelp.ChmDecoding;
using HtmlHelp.UIComponents;

namespace WpfHelpViewer {
    public partial class MainWindow : System.Windows.Window {
        /// <summary>
        /// Holds the link list last picked by BuildIndex; the index list box shows the filtered
        /// subset of it.
        /// </summary>
        public ArrayList _arrIndex;
        private HtmlHelpSystem _reader;
        private DumpingInfo _dmpInfo;
        private bool _prefUseHH2TreePics;
        /// <summary>
        /// Never null here, so both builders always take the filtering branch.
        /// </summary>
        private InfoTypeCategoryFilter _filter = new InfoTypeCategoryFilter();
        private string _prefDumpOutput = "";
        private string _prefURLPrefix = "mk:@MSITStore:";
        /// <summary>
        /// Set only by the constructor that takes a path; with the parameterless constructor it
        /// stays null and loading opens nothing.
        /// </summary>
        private string _chmPath;

        public MainWindow() {
            InitializeComponent();

            OnlyShowHelp = false;

            // The file is opened on Loaded, after the constructor has run, so the named controls
            // exist before OpenChm fills them.
            Loaded += MainWindow_Loaded;

            Closing += MainWindow_Closing;

            treeToc.SelectedItemChanged += treeToc_SelectedItemChanged;
            textLookfor.TextChanged += textLookfor_TextChanged;
            textLookfor.KeyDown += textLookfor_KeyDown;
            listIndex.KeyDown += listIndex_KeyDown;
            listIndex.MouseDoubleClick += listIndex_MouseDoubleClick;
            textLookfor.PreviewKeyDown += textLookfor_PreviewKeyDown;
            listIndex.SelectionChanged += listIndex_SelectionChanged;

            listSearchResult.KeyDown += listSearchResult_KeyDown;
            textSearch.KeyDown += textSearch_KeyDown;
            listSearchResult.MouseDoubleClick += listSearchResult_MouseDoubleClick;
        }

        /// <summary>
        /// Calls the parameterless constructor first, so all handlers are wired before the path and
        /// mode are stored.
        /// </summary>
        public MainWindow(string chmPath, bool onlyShowHelp) : this() {
            _chmPath = chmPath;
            OnlyShowHelp = onlyShowHelp;

            // Setting row 0 of gridMain and the first two columns of gridSecond to zero size
            // leaves their content no space, so only the remaining cells show.
            if (onlyShowHelp) {
                this.gridMain.RowDefinitions[0].Height = new GridLength(0);
                this.gridSecond.ColumnDefinitions[0].Width = new GridLength(0);
                this.gridSecond.ColumnDefinitions[1].Width = new GridLength(0);
            }
        }

        /// <summary>
        /// Tree nodes carry their TOCItem in Tag; a node without one does not move the browser.
        /// </summary>
        private void treeToc_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            TreeViewItem item = (TreeViewItem)treeToc.SelectedItem;
            if (item != null) {
                TOCItem tocItem = item.Tag as TOCItem;
                if (tocItem != null) {
                    NavigateBrowser(tocItem.Url);
                }
            }
        }

        private void listIndex_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            if (listIndex.SelectedItem != null) {
                ItemContainerGenerator icg = listIndex.ItemContainerGenerator;
                ListBoxItem lbItem = icg.ContainerFromItem(listIndex.SelectedItem) as ListBoxItem;

                // Acts only when the pointer is over the selected row itself, so a double-click on
                // the scroll bar or empty space does not open whatever topic happens to be
                // selected.
                if (lbItem != null && lbItem.IsMouseOver) {
                    DisplayTopic(listIndex.SelectedItem as IndexItem);
                    e.Handled = true;
                }
            }
        }

        private void listIndex_KeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Return) {
                DisplayTopic(listIndex.SelectedItem as IndexItem);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Arrow keys in the look-for box step the index selection and hand focus to the list; the
        /// key is consumed only when the selection moved.
        /// </summary>
        private void textLookfor_PreviewKeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Down) {
                if (listIndex.SelectedIndex != listIndex.Items.Count - 1) {
                    // With 10 items and SelectedIndex 3, Down selects 4 and scrolls item 5 into
                    // view, so one row past the selection stays visible; with no selection (-1),
                    // Down selects item 0.
                    listIndex.SelectedIndex = listIndex.SelectedIndex + 1;

                    if (listIndex.SelectedIndex < listIndex.Items.Count - 1) {
                        listIndex.ScrollIntoView(listIndex.Items[listIndex.SelectedIndex + 1]);
                    }

                    listIndex.Focus();

                    e.Handled = true;
                }
            }
            if (e.Key == Key.Up) {
                // At item 0, or with no selection, Up does nothing and the key goes on to the text
                // box.
                if (listIndex.SelectedIndex > 0) {
                    listIndex.SelectedIndex = listIndex.SelectedIndex - 1;

                    if (listIndex.SelectedIndex > 0) {
                        listIndex.ScrollIntoView(listIndex.Items[listIndex.SelectedIndex - 1]);
                    }
                    listIndex.Focus();

                    e.Handled = true;
                }
            }
        }

        private void textLookfor_KeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Return) {
                listIndex.Focus();
                DisplayTopic(listIndex.SelectedItem as IndexItem);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Selects the first index entry whose indented keyword contains the typed text anywhere,
        /// ignoring case; empty text matches the first entry.
        /// </summary>
        private void textLookfor_TextChanged(object sender, TextChangedEventArgs e) {
            foreach (IndexItem item in listIndex.Items) {
                string itemKeyWord = item.IndentKeyWord.ToLower();
                string txt = textLookfor.Text.ToLower();

                if (itemKeyWord.Contains(txt)) {
                    // SelectionChanged is detached so that the new selection does not write its
                    // keyword back over what the user is typing.
                    listIndex.SelectionChanged -= listIndex_SelectionChanged;
                    listIndex.SelectedItem = item;
                    listIndex.SelectionChanged += listIndex_SelectionChanged;

                    e.Handled = true;

                    break;
                }
            }
        }

        private void listIndex_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (listIndex.SelectedItem != null) {
                // TextChanged is detached so that writing the keyword does not rerun the lookup
                // and jump to a different entry.
                textLookfor.TextChanged -= textLookfor_TextChanged;
                textLookfor.Text = (listIndex.SelectedItem as IndexItem).KeyWord;
                textLookfor.TextChanged += textLookfor_TextChanged;

                e.Handled = true;
            }
        }

        private void OnDisplay(object sender, RoutedEventArgs e) {
            DisplayTopic(listIndex.SelectedItem as IndexItem);
            e.Handled = true;
        }

        /// <summary>
        /// A null item, or one with no topics, does nothing.
        /// </summary>
        private void DisplayTopic(IndexItem item) {
            if (item == null) {
                return;
            }

            // Several topics open a modal chooser owned by this window; the browser moves only
            // when the chooser returns true.
            if (item.Topics.Count > 1) {
                var moreTopicsWindow = new MoreTopicsWindow(item.Topics);
                moreTopicsWindow.Owner = this;

                if (moreTopicsWindow.ShowDialog().Value) {
                    NavigateBrowser(moreTopicsWindow.SelectedTopicUrl);
                }
            }
            else if (item.Topics.Count == 1) {
                NavigateBrowser(((IndexTopic)item.Topics[0]).URL);
            }
        }

        public bool OnlyShowHelp { get; set; }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e) {
            OpenChm(_chmPath);
        }

        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            //Hide the window instead of closing since we want to prevent users
            //from needing to reopen reopen the app
            Visibility = Visibility.Hidden;
            e.Cancel = true;
        }

        /// <summary>
        /// HtmlHelpSystem.UrlPrefix and UseHH2TreePics are static settings, and they are set before
        /// OpenFile reads the file.
        /// </summary>
        private void OpenChm(string path) {
            if (string.IsNullOrEmpty(path)) {
                return;
            }

            _reader = new HtmlHelpSystem();

            HtmlHelpSystem.UrlPrefix = "mk:@MSITStore:";

            // Uses TEMP as the dump output folder, falling back to TMP when TEMP is empty.
            var tempFolder = System.Environment.GetEnvironmentVariable("TEMP");

            if (tempFolder.Length <= 0) {
                tempFolder = System.Environment.GetEnvironmentVariable("TMP");
            }

            _prefDumpOutput = tempFolder;
            _dmpInfo = new DumpingInfo(DumpingFlags.Maximum, tempFolder, DumpCompression.CabLibQuick);

            HtmlHelpSystem.UrlPrefix = _prefURLPrefix;
            HtmlHelpSystem.UseHH2TreePics = _prefUseHH2TreePics;

            _reader.OpenFile(path, _dmpInfo);

            // Tabs for data the file lacks are removed, and if none remain the whole tab control
            // is collapsed.
            if (!_reader.HasTableOfContents) {
                tabControl.Items.Remove(tabContents);
            }

            if (!_reader.HasIndex) {
                tabControl.Items.Remove(tabIndex);
            }

            if (!_reader.FullTextSearch) {
                tabControl.Items.Remove(tabSearch);
            }

            if (tabControl.Items.Count == 0) {
                tabControl.Visibility = Visibility.Collapsed;
            }

            BuildTOC(_reader.TableOfContents, _filter);

            // The keyword index wins when both kinds exist; with neither, the index list keeps its
            // previous content.
            if (_reader.HasKLinks) {
                BuildIndex(_reader.Index, IndexType.KeywordIndex, _filter);
            }
            else if (_reader.HasALinks) {
                BuildIndex(_reader.Index, IndexType.AssociativeIndex, _filter);
            }

            NavigateBrowser(_reader.DefaultTopic);

            // The window title comes from the first file in the reader's file list.
            Title = _reader.FileList[0].FileInfo.HelpWindowTitle;

            //Try to close old chm cache
            GC.Collect();
        }

        /// <summary>
        /// An index type other than the two handled leaves _arrIndex as it was.
        /// </summary>
        private void BuildIndex(Index index, IndexType typeOfIndex, InfoTypeCategoryFilter filter) {
            switch (typeOfIndex) {
                case IndexType.AssociativeIndex: {
                        _arrIndex = index.ALinks;
                        break;
                    }
                case IndexType.KeywordIndex: {
                        _arrIndex = index.KLinks;
                        break;
                    }
            }

            listIndex.Items.Clear();

            foreach (IndexItem item in _arrIndex) {
                var addItem = true;

                // An entry with no info types is always kept; otherwise it is kept when
                // filter.Match returns true for at least one of its info types. With a null
                // filter, every entry is kept.
                if (filter != null) {
                    addItem = false;

                    if (item.InfoTypeStrings.Count <= 0) {
                        addItem = true;
                    }
                    else {
                        for (int i = 0; i < item.InfoTypeStrings.Count; i++) {
                            addItem |= filter.Match(item.InfoTypeStrings[i].ToString());
                        }
                    }
                }

                if (addItem) {
                    listIndex.Items.Add(item);
                }
            }
        }

        private void BuildTOC(TableOfContents tableOfContents, InfoTypeCategoryFilter filter) {
            treeToc.Items.Clear();

            BuildTOC(tableOfContents.TOC, treeToc.Items, filter);
        }

        /// <summary>
        /// Recurses depth first: children are built into the new node's collection before the node
        /// is added, so the parent knows whether any child survived filtering.
        /// </summary>
        private void BuildTOC(ArrayList tocItems, ItemCollection itemCollection, InfoTypeCategoryFilter filter) {
            foreach (TOCItem item in tocItems) {
                var addItem = true;

                if (filter != null) {
                    addItem = false;

                    if (item.InfoTypeStrings.Count <= 0) {
                        addItem = true;
                    }
                    else {
                        for (int i = 0; i < item.InfoTypeStrings.Count; i++) {
                            addItem |= filter.Match(item.InfoTypeStrings[i].ToString());
                        }
                    }
                }

                if (addItem) {
                    var newItem = new TreeViewItem();
                    newItem.Header = item.Name;
                    newItem.Tag = item;

                    if (item.Children.Count > 0) {
                        BuildTOC(item.Children, newItem.Items, filter);
                    }

                    // A node whose children were all filtered out is kept only if it has its own
                    // page in Local. For example, a chapter with three filtered children and an
                    // empty Local is dropped, while a node without children is always kept.
                    if (item.Children.Count > 0 && newItem.Items.Count <= 0) {
                        if (item.Local.Length > 0) {
                            itemCollection.Add(newItem);
                        }
                    }
                    else {
                        itemCollection.Add(newItem);
                    }
                }
            }
        }

        /// <summary>
        /// Null or empty URLs are ignored; any other URL must be absolute, since the Uri string
        /// constructor rejects relative ones.
        /// </summary>
        private void NavigateBrowser(string url) {
            if (!string.IsNullOrEmpty(url)) {
                webBrowser.Navigate(new Uri(url));
            }
        }

        /// <summary>
        /// Runs a full-text search on the search box text, lists the hits sorted by title, and
        /// keeps each hit's URL in the row's Tag for the display handlers.
        /// </summary>
        private void OnListTopics(object sender, RoutedEventArgs e) {
            if (_reader != null && !string.IsNullOrEmpty(textSearch.Text)) {
                var dataTable = _reader.PerformSearch(textSearch.Text, 500, true, false);
                listSearchResult.Items.Clear();

                if (dataTable != null) {
                    dataTable.DefaultView.Sort = "Title ASC";

                    for (var i = 0; i < dataTable.DefaultView.Count; i++) {
                        string title = dataTable.DefaultView[i].Row["Title"].ToString();
                        // Rows with an empty title are left out of the list.
                        if (!string.IsNullOrEmpty(title)) {
                            var item = new ListBoxItem();
                            item.Content = title;
                            item.Tag = dataTable.DefaultView[i].Row["URL"].ToString();

                            listSearchResult.Items.Add(item);
                        }
                    }
                }
            }
        }

        private void OnDisplaySearchResult(object sender, RoutedEventArgs e) {
            if (listSearchResult.SelectedItem != null) {
                string url = (listSearchResult.SelectedItem as ListBoxItem).Tag as string;
                NavigateBrowser(url);
            }
        }

        private void listSearchResult_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            if (listSearchResult.SelectedItem != null) {
                ItemContainerGenerator icg = listSearchResult.ItemContainerGenerator;
                ListBoxItem lbItem = icg.ContainerFromItem(listSearchResult.SelectedItem) as ListBoxItem;

                // Uses the same pointer check as the index list, so only double-clicks on the
                // selected row navigate.
                if (lbItem.IsMouseOver) {
                    string url = (listSearchResult.SelectedItem as ListBoxItem).Tag as string;
                    NavigateBrowser(url);
                    e.Handled = true;
                }
            }
        }

        private void textSearch_KeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Return) {
                // Both arguments are null because OnListTopics does not read them.
                OnListTopics(null, null);
            }
        }

        private void listSearchResult_KeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Return) {
                OnDisplaySearchResult(null, null);
            }
        }

        private void OnHome(object sender, RoutedEventArgs e) {
            if (_reader != null) {
                NavigateBrowser(_reader.DefaultTopic);
            }
        }

        private void OnBack(object sender, RoutedEventArgs e) {
            if (webBrowser.CanGoBack) {
                webBrowser.GoBack();
            }
        }

        private void OnForward(object sender, RoutedEventArgs e) {
            if (webBrowser.CanGoForward) {
                webBrowser.GoForward();
            }
        }

        private void OnPrintPreview(object sender, RoutedEventArgs e) {
            webBrowser.ShowPrintPreviewDialog();
        }

        private void OnPrint(object sender, RoutedEventArgs e) {
            webBrowser.ShowPrintDialog();
        }
    }
}
