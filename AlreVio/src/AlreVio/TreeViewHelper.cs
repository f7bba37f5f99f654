using System.Windows.Controls;
using ContentManagement.Interface;

namespace AlreVio
{
    /// <summary>
    /// Opens a tree of categories (IUICategory items) down a backslash-separated path of
    /// category names and selects the last one.
    /// </summary>
    public static class TreeViewHelper
    {
        /// <summary>
        /// Stops at the first name that has no matching item; names are compared ignoring case.
        /// Returns the item selected, or null.
        /// </summary>
        public static TreeViewItem ExpandPathTree(TreeView tree, string path)
        {
            if (tree == null || string.IsNullOrEmpty(path))
                return null;

            ItemsControl parent = tree;
            TreeViewItem container = null;
            foreach (string name in path.Split('\\'))
            {
                TreeViewItem found = null;
                foreach (object item in parent.Items)
                {
                    IUICategory category = item as IUICategory;
                    string itemName = category != null ? category.UIName : item.ToString();
                    if (string.Compare(itemName, name, true) == 0)
                    {
                        found = parent.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                        break;
                    }
                }

                if (found == null)
                    break;

                found.IsExpanded = true;
                // The children's containers exist only after the expanded item is laid out.
                found.UpdateLayout();
                container = found;
                parent = found;
            }

            if (container != null)
            {
                container.IsSelected = true;
                container.BringIntoView();
            }
            return container;
        }
    }
}
