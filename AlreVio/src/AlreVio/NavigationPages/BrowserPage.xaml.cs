using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ContentManagement.Interface;
using MonetFramework;
using PrintArtistNetShell.Windows;

namespace AlreVio.NavigationPages
{
    /// <summary>
    /// The content browser: the sub-categories of the category it is given, and the items of the
    /// chosen one with their thumbnails. An item opens in the quick view, and from there in the
    /// art studio (a sticker sheet on the sticker page).
    /// </summary>
    public partial class BrowserPage : UserControl
    {
        private BrowserScrollHelper _browserHelper;
        private IUICategory _uiRoot;

        private BrowserScrollHelper BrowserHelper
        {
            get
            {
                if (_browserHelper == null)
                {
                    _browserHelper = new BrowserScrollHelper(this.lstItems);
                }
                return _browserHelper;
            }
        }

        public BrowserPage()
        {
            InitializeComponent();

            // Thumbnails are fetched only while the page is shown.
            this.IsVisibleChanged += BrowserPage_IsVisibleChanged;
        }

        void BrowserPage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
                BrowserHelper.StartBrowser();
            else
                BrowserHelper.StopBrowser();
        }

        /// <summary>
        /// data is the category to show: a category of the layout catalogue, or its path below
        /// the catalogue root ("Other Project\Calendars"). Anything else shows the whole layout
        /// catalogue.
        /// </summary>
        public void ReloadBrowser(object data)
        {
            IStorageCategory category = data as IStorageCategory;
            if (category == null && data is string)
                category = SubContentRoot.GetSubLayoutRoot(data as string);
            if (category == null)
                category = ContentRoot.LayoutRoot;

            _uiRoot = ContentRoot.GenerateUICategory(category);
            _txtCategory.Text = _uiRoot != null ? _uiRoot.UIName : string.Empty;
            _treeCategories.ItemsSource = _uiRoot != null ? _uiRoot.CategoryChildren : null;
            ShowItems(_uiRoot);
        }

        /// <summary>
        /// Every item of the category and its sub-categories.
        /// </summary>
        private void ShowItems(IUICategory category)
        {
            IList<IContent> items = category != null ? category.GetSearchResult(null) : new List<IContent>();

            BrowserHelper.Pause();
            lstItems.ItemsSource = items;
            BrowserHelper.Resume();

            if (items.Count == 0)
            {
                _txtEmpty.Text = App.StrDict["strNoItemsInCategory"];
                _txtEmpty.Visibility = Visibility.Visible;
            }
            else
            {
                _txtEmpty.Visibility = Visibility.Collapsed;
            }
        }

        private void TreeCategories_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            IUICategory category = e.NewValue as IUICategory;
            ShowItems(category != null ? category : _uiRoot);
        }

        private void LstItems_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            IContent content = lstItems.SelectedItem as IContent;
            if (content != null)
            {
                OpenContent(content);
                e.Handled = true;
            }
        }

        private void LstItems_KeyDown(object sender, KeyEventArgs e)
        {
            IContent content = lstItems.SelectedItem as IContent;
            if (e.Key == Key.Enter && content != null)
            {
                OpenContent(content);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shows the item in the quick view and carries out what the user chose there: edit opens
        /// it in the art studio (a sheet of the sticker category on the sticker page), print opens
        /// it and goes on to the print preview. The search page opens its results the same way.
        /// The quick view's envelope icon shows the card's matching envelope in the quick view,
        /// whose way back shows the card again.
        /// </summary>
        public static void OpenContent(IContent content)
        {
            OpenContent(content, null);
        }

        private static void OpenContent(IContent content, IContent backFromEnvelope)
        {
            // The quick view opens the item's file: an item not on disk is downloaded first, and
            // one that can't be (no connection) is not shown.
            IEsdContent item = content as IEsdContent;
            if (item != null && !ContentDownloadAdapter.DownloadContentAsync(item, null))
                return;

            IContent next = null, nextBack = null;
            ContentPopupWindow popup = new ContentPopupWindow(content, AddFavorite, RemoveFavorite);
            popup.Owner = App.Shell;
            popup.ContentBackFromMatchingEnvelope = backFromEnvelope;
            // Called as the quick view closes; the next one opens once it is closed.
            popup.FuncPreviewMatchingEnvelope = delegate(IContent show, IContent back)
            {
                next = show;
                nextBack = back;
            };
            popup.ShowDialog();
            if (next != null)
            {
                OpenContent(next, nextBack);
                return;
            }

            switch (popup.UserAction)
            {
                case ContentPopupWindow.Action.Edit:
                    if (IsStickerSheet(content))
                        App.NavigationService.GotoSticker(content);
                    else
                        App.NavigationService.GotoArtStudio(content);
                    break;

                case ContentPopupWindow.Action.Print:
                    if (App.NavigationService.GotoArtStudio(content))
                        App.NavigationService.GotoPrint(MonetApplication.Me.ActiveView);
                    break;
            }
        }

        /// <summary>
        /// The sheets sit directly in the sticker category; the stickers placed on them are in
        /// its sub-categories.
        /// </summary>
        private static bool IsStickerSheet(IContent content)
        {
            IStorageCategory stickers = SubContentRoot.GetSubLayoutRoot(SubContentRoot._Sticker);
            return stickers != null && content.StorageParent == stickers;
        }

        private static bool AddFavorite(IContent content)
        {
            return SetFavorite(content, true);
        }

        private static bool RemoveFavorite(IContent content)
        {
            return SetFavorite(content, false);
        }

        /// <summary>
        /// Stores the flag in the item's catalogue; on failure the item keeps its old flag.
        /// </summary>
        private static bool SetFavorite(IContent content, bool value)
        {
            IFavoriteSupport favorite = content as IFavoriteSupport;
            if (favorite == null)
                return false;

            bool old = favorite.IsFavorite;
            try
            {
                favorite.IsFavorite = value;
                favorite.UpdateDbPropIsFavorite();
                return true;
            }
            catch (Exception ex)
            {
                favorite.IsFavorite = old;
                AlreVio.Windows.StyleMessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
