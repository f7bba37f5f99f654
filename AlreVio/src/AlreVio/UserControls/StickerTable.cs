using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using AlreVio.NavigationPages;
using ContentManagement.Interface;

namespace AlreVio.UserControls
{
    /// <summary>
    /// The sticker sheet as a table of cells drawn to scale: the sticker chosen in the library
    /// (DropData, armed by the page) is placed in a cell by clicking it; clicking a cell with
    /// nothing armed empties it.
    /// </summary>
    public class StickerTable : UserControl
    {
        // The sheet's measures are in inches; the canvas draws them at screen resolution and the
        // view box scales the whole sheet to the space the page gives.
        private const double PixelsPerInch = 96.0;

        private readonly Canvas _sheet = new Canvas();
        private IContent[,] _stickers = new IContent[0, 0];
        private Border[,] _cells = new Border[0, 0];

        public StickerTable()
        {
            _sheet.Background = Brushes.White;
            Viewbox box = new Viewbox();
            box.Stretch = Stretch.Uniform;
            box.Child = _sheet;
            Content = box;
        }

        /// <summary>
        /// The sticker armed for dropping; null when none is.
        /// </summary>
        public IContent DropData { get; set; }

        /// <summary>
        /// The element the armed sticker was taken from; its cursor is reset with the table's.
        /// </summary>
        public FrameworkElement DropSource { get; set; }

        /// <summary>
        /// Lays out rows x columns cells of stickerSize on a sheet of paperSize, inside the
        /// margins (X left, Y top, Width right, Height bottom), with the space left spread evenly
        /// between the cells. Round sticker types get round cells. Every cell starts empty.
        /// </summary>
        public void Init(int rows, int columns, Size paperSize, Size stickerSize, Rect margin, StickerType type)
        {
            rows = System.Math.Max(rows, 0);
            columns = System.Math.Max(columns, 0);

            _sheet.Children.Clear();
            _sheet.Width = paperSize.Width * PixelsPerInch;
            _sheet.Height = paperSize.Height * PixelsPerInch;
            _stickers = new IContent[rows, columns];
            _cells = new Border[rows, columns];

            double gapX = columns > 1 ? (paperSize.Width - margin.X - margin.Width - columns * stickerSize.Width) / (columns - 1) : 0;
            double gapY = rows > 1 ? (paperSize.Height - margin.Y - margin.Height - rows * stickerSize.Height) / (rows - 1) : 0;
            bool round = type == StickerType.BigRound || type == StickerType.SmallRound || type == StickerType.LargeRound;

            for (int row = 0; row < rows; row++)
            {
                for (int col = 0; col < columns; col++)
                {
                    Border cell = new Border();
                    cell.Width = stickerSize.Width * PixelsPerInch;
                    cell.Height = stickerSize.Height * PixelsPerInch;
                    cell.BorderBrush = Brushes.Gray;
                    cell.BorderThickness = new Thickness(1);
                    cell.Background = Brushes.Transparent;
                    cell.CornerRadius = round ? new CornerRadius(System.Math.Min(cell.Width, cell.Height) / 2) : new CornerRadius(0);
                    cell.ClipToBounds = true;
                    cell.Tag = new int[] { row, col };
                    cell.MouseLeftButtonUp += Cell_MouseLeftButtonUp;

                    Canvas.SetLeft(cell, (margin.X + col * (stickerSize.Width + gapX)) * PixelsPerInch);
                    Canvas.SetTop(cell, (margin.Y + row * (stickerSize.Height + gapY)) * PixelsPerInch);
                    _sheet.Children.Add(cell);
                    _cells[row, col] = cell;
                }
            }

            DropData = null;
            DropSource = null;
        }

        /// <summary>
        /// The sticker placed in the cell, or null for an empty cell or one outside the table.
        /// </summary>
        public object GetSticker(int row, int col)
        {
            if (row < 0 || col < 0 || row >= _stickers.GetLength(0) || col >= _stickers.GetLength(1))
                return null;
            return _stickers[row, col];
        }

        private void SetSticker(int row, int col, IContent sticker)
        {
            _stickers[row, col] = sticker;

            Border cell = _cells[row, col];
            if (sticker == null)
            {
                cell.Child = null;
                return;
            }

            // The thumbnail is bound, so a thumbnail still being fetched shows once it arrives.
            Image image = new Image();
            image.Stretch = Stretch.Uniform;
            image.SetBinding(Image.SourceProperty, new Binding("Thumbnail") { Source = sticker });
            image.ToolTip = sticker.UIName;
            cell.Child = image;
        }

        void Cell_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            int[] position = (sender as Border).Tag as int[];
            SetSticker(position[0], position[1], DropData);
            e.Handled = true;
        }

        /// <summary>
        /// Shows the hand cursor over the element while a sticker is armed, the element's normal
        /// cursor when data is null.
        /// </summary>
        public static void ChangeCursor(FrameworkElement element, object data)
        {
            if (element == null)
                return;
            element.Cursor = data != null ? Cursors.Hand : null;
        }
    }
}
