// Stand-in for WPFMitsuControls.Book, a third-party WPF control that shows its items as the pages of a book that
// turn under the mouse (not served). This one lays the items out side by side, two pages of an open book, and does
// not animate the turn.
using System.Windows.Controls;

namespace WPFMitsuControls
{
    public class Book : ItemsControl
    {
        public Book()
        {
            ItemsPanel = new ItemsPanelTemplate(new System.Windows.FrameworkElementFactory(typeof(System.Windows.Controls.Primitives.UniformGrid)) { });
        }
    }
}
