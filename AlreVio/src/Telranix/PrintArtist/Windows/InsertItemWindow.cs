using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using AlreVio;
using ContentManagement.Interface;

namespace Telranix.PrintArtist.Windows
{
    /// <summary>
    /// Picks a graphic, shape or photo frame from the graphics catalogue (ContentRoot.GraphicRoot).
    /// Given an AEX file (shapes, photo frames), it lists the items of that file; otherwise it is
    /// the clip art library: a category tree, the items of the chosen category and, when search
    /// is on, a search by name. SelectedItem is the item chosen in the category list.
    /// </summary>
    public class InsertItemWindow : Window
    {
        public readonly ListBox lst = new ListBox { Width = 320, Height = 320, DisplayMemberPath = "Name" };
        public readonly ListBox lstSearch = new ListBox { Width = 320, Height = 320, DisplayMemberPath = "Name" };
        private readonly TreeView _tvCategories = new TreeView { Width = 220, Height = 320 };
        private readonly TextBox _txtSearch = new TextBox { Width = 220 };
        private readonly string _aexFile;
        private readonly bool _isLibrary;

        public InsertItemWindow(string aexFile, string defaultFolder, string defaultFileName, string category, bool isLibrary)
        {
            _aexFile = aexFile;
            _isLibrary = isLibrary;

            Title = category;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            lst.MouseDoubleClick += delegate { OnOK(); };
            lstSearch.MouseDoubleClick += delegate { OnOK(); };

            Button btnOk = new Button { Content = App.StrDict["strOK"], IsDefault = true, MinWidth = 75, Margin = new Thickness(0, 8, 8, 0) };
            btnOk.Click += delegate { OnOK(); };
            Button btnCancel = new Button { Content = App.StrDict["strCancel"], IsCancel = true, MinWidth = 75, Margin = new Thickness(0, 8, 0, 0) };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(btnOk);
            buttons.Children.Add(btnCancel);

            StackPanel lists = new StackPanel { Orientation = Orientation.Horizontal };
            IStorageCategory root = ContentRoot.GraphicRoot;
            if (isLibrary)
            {
                StackPanel left = new StackPanel { Margin = new Thickness(0, 0, 8, 0) };
                left.Children.Add(_tvCategories);
                Button btnSearch = new Button { Content = App.StrDict["strSearch"], MinWidth = 75, Margin = new Thickness(0, 8, 0, 0), HorizontalAlignment = HorizontalAlignment.Right };
                btnSearch.Click += delegate { Search(_txtSearch.Text); };
                left.Children.Add(new Label { Content = App.StrDict["strSearch"] });
                left.Children.Add(_txtSearch);
                left.Children.Add(btnSearch);
                lists.Children.Add(left);
                lists.Children.Add(lst);
                lstSearch.Margin = new Thickness(8, 0, 0, 0);
                lists.Children.Add(lstSearch);

                _tvCategories.SelectedItemChanged += delegate
                {
                    TreeViewItem item = _tvCategories.SelectedItem as TreeViewItem;
                    lst.ItemsSource = item != null ? ((IStorageCategory)item.Tag).ContentChildren : null;
                };
                if (root != null)
                {
                    foreach (IStorageCategory child in root.StorageCategoryChildren)
                    {
                        _tvCategories.Items.Add(CreateTreeItem(child));
                    }
                    SelectCategory(defaultFolder);
                }
            }
            else
            {
                lists.Children.Add(lst);
                if (root != null && !string.IsNullOrEmpty(aexFile))
                {
                    lst.ItemsSource = ItemsOfFile(root, aexFile).ToList();
                }
            }
            SelectItem(defaultFileName);

            StackPanel rootPanel = new StackPanel { Margin = new Thickness(12) };
            rootPanel.Children.Add(lists);
            rootPanel.Children.Add(buttons);
            Content = rootPanel;
        }

        /// <summary>
        /// The item chosen in the category list (null when none is).
        /// </summary>
        public IContent SelectedItem
        {
            get { return lst.SelectedItem as IContent; }
        }

        private static TreeViewItem CreateTreeItem(IStorageCategory category)
        {
            TreeViewItem item = new TreeViewItem { Header = category.Name, Tag = category };
            foreach (IStorageCategory child in category.StorageCategoryChildren)
            {
                item.Items.Add(CreateTreeItem(child));
            }
            return item;
        }

        /// <summary>
        /// Every item of the category and the categories below it.
        /// </summary>
        public static IEnumerable<IContent> AllItems(IStorageCategory category)
        {
            foreach (IContent content in category.ContentChildren)
            {
                yield return content;
            }
            foreach (IStorageCategory child in category.StorageCategoryChildren)
            {
                foreach (IContent content in AllItems(child))
                {
                    yield return content;
                }
            }
        }

        /// <summary>
        /// The items of the given AEX/LAX file: those of the category it is named after (ignoring
        /// case), whether in the file or downloaded.
        /// </summary>
        public static IEnumerable<IContent> ItemsOfFile(IStorageCategory root, string aexFile)
        {
            string category = Path.GetFileNameWithoutExtension(aexFile);
            return AllItems(root).Where(c => c is ILaxAexContent && c.StorageParent != null
                       && string.Equals(c.StorageParent.Name, category, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The items whose name holds the text (ignoring case); no text finds nothing.
        /// </summary>
        public static IEnumerable<IContent> FindByName(IStorageCategory root, string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return Enumerable.Empty<IContent>();
            }
            string wanted = text.Trim();
            return AllItems(root).Where(c =>
                (c.Name != null && c.Name.IndexOf(wanted, StringComparison.OrdinalIgnoreCase) >= 0) ||
                (c.UIName != null && c.UIName.IndexOf(wanted, StringComparison.OrdinalIgnoreCase) >= 0));
        }

        private void Search(string text)
        {
            if (ContentRoot.GraphicRoot != null)
            {
                lstSearch.ItemsSource = FindByName(ContentRoot.GraphicRoot, text).ToList();
            }
        }

        /// <summary>
        /// Selects the category named like the last part of the folder (a category name or a
        /// folder path); the first category when none matches.
        /// </summary>
        private void SelectCategory(string folder)
        {
            string name = string.IsNullOrEmpty(folder) ? null : Path.GetFileName(folder.TrimEnd('\\', '/'));
            TreeViewItem found = null;
            if (!string.IsNullOrEmpty(name))
            {
                found = FindTreeItem(_tvCategories.Items, name);
            }
            if (found == null && _tvCategories.Items.Count > 0)
            {
                found = (TreeViewItem)_tvCategories.Items[0];
            }
            if (found != null)
            {
                for (TreeViewItem parent = found.Parent as TreeViewItem; parent != null; parent = parent.Parent as TreeViewItem)
                {
                    parent.IsExpanded = true;
                }
                found.IsSelected = true;
                lst.ItemsSource = ((IStorageCategory)found.Tag).ContentChildren;
            }
        }

        private static TreeViewItem FindTreeItem(ItemCollection items, string name)
        {
            foreach (TreeViewItem item in items)
            {
                if (string.Equals(((IStorageCategory)item.Tag).Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return item;
                }
                TreeViewItem found = FindTreeItem(item.Items, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private void SelectItem(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || lst.ItemsSource == null)
            {
                return;
            }
            string wanted = Path.GetFileNameWithoutExtension(fileName);
            foreach (IContent content in lst.ItemsSource)
            {
                if (string.Equals(content.Name, wanted, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(content.Name, fileName, StringComparison.OrdinalIgnoreCase))
                {
                    lst.SelectedItem = content;
                    lst.ScrollIntoView(content);
                    break;
                }
            }
        }

        private void OnOK()
        {
            // Nothing chosen in either list: the dialog stays open.
            if (lst.SelectedItem == null && lstSearch.SelectedItem == null)
            {
                return;
            }

            if (_isLibrary)
            {
                TreeViewItem item = _tvCategories.SelectedItem as TreeViewItem;
                if (item != null)
                {
                    PrintArtistNetShell.Properties.Settings.Default.LastClipArtPath = ((IStorageCategory)item.Tag).Name;
                }
            }
            DialogResult = true;
        }
    }
}
