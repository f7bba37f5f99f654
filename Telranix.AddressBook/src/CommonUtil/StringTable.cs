/*
 * Looks up strings two ways: ExternalFind reads a ResourceDictionary taken from the Page in
 * StringTable.xaml, loaded once by the static constructor and again by ReloadStringTable, while
 * Find searches the running application's resources. Both return null instead of throwing.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Telranix.AddressBook.CommonUtil
{
    public static class StringTable
    {
        private static ResourceDictionary _rdStrings;

        static StringTable()
        {
            LoadStringTable();
        }

        public static void ReloadStringTable()
        {
            LoadStringTable();
        }

        /// <summary>
        /// Returns null when nothing was loaded, the key is missing or the value is not a string.
        /// </summary>
        public static String ExternalFind(String key)
        {
            try
            {
                if (_rdStrings != null)
                {
                    return _rdStrings[key] as String;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        public static String Find(String key)
        {
            try
            {
                return Application.Current.FindResource(key) as String;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// On any failure, including a component that is not a Page, _rdStrings keeps its previous
        /// value.
        /// </summary>
        private static void LoadStringTable()
        {
            try
            {
                Page page = Application.LoadComponent(new Uri("AddressBook;component/StringTable.xaml", UriKind.Relative)) as Page;
                _rdStrings = page.Resources;
            }
            catch (Exception)
            {
            }
        }
    }
}
