using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ContentManagement.Interface;

namespace AlreVio.NavigationPages
{
    /// <summary>
    /// Searches the layout catalogue by keyword: the words typed are looked up in the keyword
    /// table and the items carrying every keyword found are listed. Results open like the
    /// browser's items.
    /// </summary>
    public partial class SearchThemePage : UserControl
    {
        private BrowserScrollHelper _browserHelper;

        private BrowserScrollHelper BrowserHelper
        {
            get
            {
                if (_browserHelper == null)
                {
                    _browserHelper = new BrowserScrollHelper(this.lstResults);
                }
                return _browserHelper;
            }
        }

        public SearchThemePage()
        {
            InitializeComponent();

            this.IsVisibleChanged += SearchThemePage_IsVisibleChanged;
        }

        void SearchThemePage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                BrowserHelper.StartBrowser();
                _txtKeyword.Focus();
            }
            else
            {
                BrowserHelper.StopBrowser();
            }
        }

        /// <summary>
        /// A keyword given as data is searched at once; without one the page keeps its last
        /// search.
        /// </summary>
        public void ReloadSearchPage(object data)
        {
            string keyword = data as string;
            if (!string.IsNullOrEmpty(keyword))
            {
                _txtKeyword.Text = keyword;
                DoSearch();
            }
        }

        /// <summary>
        /// An empty search box clears the results instead of listing the whole catalogue.
        /// </summary>
        private void DoSearch()
        {
            string keyword = _txtKeyword.Text.Trim();
            IList<IContent> results = new List<IContent>();
            if (keyword.Length > 0 && ContentRoot.LayoutRoot != null)
            {
                ZenmezoSearchEngine engine = new ZenmezoSearchEngine(ContentRoot.LayoutRoot);
                results = engine.DoSearch(ContentRoot.GenerateUICategory(ContentRoot.LayoutRoot), keyword);
            }

            BrowserHelper.Pause();
            lstResults.ItemsSource = results;
            BrowserHelper.Resume();

            if (keyword.Length > 0 && results.Count == 0)
            {
                _txtNoResult.Text = string.Format(App.StrDict["strNoSearchResult"], keyword);
                _txtNoResult.Visibility = Visibility.Visible;
            }
            else
            {
                _txtNoResult.Visibility = Visibility.Collapsed;
            }
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            DoSearch();
        }

        private void TxtKeyword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                DoSearch();
                e.Handled = true;
            }
        }

        private void LstResults_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            IContent content = lstResults.SelectedItem as IContent;
            if (content != null)
            {
                BrowserPage.OpenContent(content);
                e.Handled = true;
            }
        }
    }
}
