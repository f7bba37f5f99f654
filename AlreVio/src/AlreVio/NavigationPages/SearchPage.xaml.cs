/*
 * Holds a saved project's display name and file path as two settable strings; the class has no
 * logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using ContentManagement;
using BrowserUtil;
using AlreVio.Config;
using AlreVio.Windows;
using Telranix.PrintArtist.InterOp;
using AlreVio.Windows.CustomDialog;


namespace AlreVio.NavigationPages
{
    public class SavedProjectItem
    {
        public SavedProjectItem()
        { }
        public string Name { get; set; }
        public string Path { get; set; }
    }

}
