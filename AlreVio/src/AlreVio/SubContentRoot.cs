using ContentManagement.Interface;

namespace AlreVio
{
    /// <summary>
    /// The top categories of the layout catalogue that the home page and the menus open, and the
    /// lookup of a category by its path below the catalogue root.
    /// </summary>
    public static class SubContentRoot
    {
        public const string Birthday = "Birthday";
        public const string Holiday = "Holiday";
        public const string SpecialDay = "Special Day";
        public const string DayByDay = "Day by Day";
        public const string OtherProject = "Other Project";
        public const string _Sticker = OtherProject + @"\Stickers";

        /// <summary>
        /// Walks the layout catalogue one backslash-separated name at a time, ignoring case, e.g.
        /// "Other Project\Calendars". Null when the catalogue is not loaded or a name is missing.
        /// </summary>
        public static IStorageCategory GetSubLayoutRoot(string categoryNameOrPath)
        {
            IStorageCategory category = ContentRoot.LayoutRoot;
            if (category == null || string.IsNullOrEmpty(categoryNameOrPath))
                return null;

            foreach (string name in categoryNameOrPath.Split(new char[] { '\\' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                IStorageCategory found = null;
                foreach (IStorageCategory child in category.StorageCategoryChildren)
                {
                    if (string.Compare(child.Name, name.Trim(), true) == 0)
                    {
                        found = child;
                        break;
                    }
                }

                if (found == null)
                    return null;
                category = found;
            }
            return category;
        }
    }
}
