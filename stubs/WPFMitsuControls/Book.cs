// Stand-in for WPFMitsuControls.Book, a third-party WPF control that shows its items as the pages of a book that
// turn under the mouse (not served). This one shows one sheet at a time without animating the turn: sheet 0 is the
// cover (the first item alone), sheet n the two pages 2n-1 and 2n side by side. A click on the right half turns to
// the next sheet, on the left half back to the previous one.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace WPFMitsuControls
{
    public class Book : ItemsControl
    {
        public static readonly DependencyProperty CurrentSheetIndexProperty = DependencyProperty.Register(
            "CurrentSheetIndex", typeof(int), typeof(Book),
            new FrameworkPropertyMetadata(0, OnCurrentSheetIndexChanged, CoerceCurrentSheetIndex));

        public Book()
        {
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(UniformGrid));
            panel.SetValue(UniformGrid.RowsProperty, 1);
            ItemsPanel = new ItemsPanelTemplate(panel);
            ItemContainerGenerator.StatusChanged += delegate { ShowCurrentSheet(); };
        }

        /// <summary>The sheet shown, from 0 (the cover) to the last sheet, SheetCount - 1.</summary>
        public int CurrentSheetIndex
        {
            get { return (int)GetValue(CurrentSheetIndexProperty); }
            set { SetValue(CurrentSheetIndexProperty, value); }
        }

        /// <summary>The cover, then one sheet per two pages that follow it.</summary>
        public int SheetCount
        {
            get { return Items.Count == 0 ? 0 : 1 + Items.Count / 2; }
        }

        private static object CoerceCurrentSheetIndex(DependencyObject d, object value)
        {
            Book book = (Book)d;
            int index = (int)value;
            if (index >= book.SheetCount)
                index = book.SheetCount - 1;
            return index < 0 ? 0 : index;
        }

        private static void OnCurrentSheetIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Book)d).ShowCurrentSheet();
        }

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            CoerceValue(CurrentSheetIndexProperty);
            ShowCurrentSheet();
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (e.GetPosition(this).X >= ActualWidth / 2)
                CurrentSheetIndex++;
            else
                CurrentSheetIndex--;
        }

        private void ShowCurrentSheet()
        {
            int sheet = CurrentSheetIndex;
            int first = sheet == 0 ? 0 : 2 * sheet - 1;
            int last = sheet == 0 ? 0 : 2 * sheet;
            for (int i = 0; i < Items.Count; i++)
            {
                UIElement container = ItemContainerGenerator.ContainerFromIndex(i) as UIElement;
                if (container != null)
                    container.Visibility = (i >= first && i <= last) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
