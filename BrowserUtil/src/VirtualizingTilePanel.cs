/*
 * Lays out items as a grid of equal ItemWidth × ItemHeight tiles, creates containers only for the
 * tiles in view, and acts as its own IScrollInfo. Each measure pass sizes the grid and caches the
 * per-row/column count and spacing. It then turns the scroll offsets into a first/last item range,
 * realizes containers for that range through the ItemContainerGenerator, and drops the rest except
 * the WatchingItem container before measuring children. Arrange maps each child back to its item
 * index and grid cell. The offset setters clamp and invalidate measure, so every scroll reruns
 * realization; MakeVisible and arrange rely on the counts cached by the last measure.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace BrowserUtil
{
    /// <summary>
    /// With Horizontal orientation (the default), tiles fill rows left to right and the grid grows
    /// downward. With Vertical, they fill columns top to bottom and the grid grows rightward.
    /// </summary>
    public class VirtualizingTilePanel : VirtualizingPanel, IScrollInfo
    {
        /// <summary>
        /// Extent is the full grid size returned by the last measure, and viewport is that
        /// measure's available size. Offsets are the scroll position in extent coordinates, kept
        /// within [0, extent − viewport].
        /// </summary>
        private double extentHeight;
        private double extentWidth;
        private double viewportHeight;
        private double viewportWidth;
        private double horizontalOffset;
        private double verticalOffset;

        public bool CanHorizontallyScroll { get; set; }
        public bool CanVerticallyScroll { get; set; }
        public double ExtentHeight { get { return extentHeight; } }
        public double ExtentWidth { get { return extentWidth; } }
        public double ViewportHeight { get { return viewportHeight; } }
        public double ViewportWidth { get { return viewportWidth; } }
        public double HorizontalOffset { get { return horizontalOffset; } }
        public double VerticalOffset { get { return verticalOffset; } }

        public void SetHorizontalOffset(double offset)
        {
            // When the extent is smaller than the viewport the upper bound is 0, so the offset
            // stays at 0. Example: extent 462.5 and viewport 300 give a max of 162.5, so a request
            // of 200 becomes 162.5 and −20 becomes 0.
            double maxValue = Math.Max(0, extentWidth - viewportWidth);

            offset = Math.Max(0, Math.Min(offset, maxValue));

            horizontalOffset = offset;
            // Measure recomputes the visible range, realizes containers for the new position and
            // notifies ScrollOwner; this runs even when the clamped offset equals the old one.
            this.InvalidateMeasure();
        }

        public void SetVerticalOffset(double offset)
        {
            // Same clamping as the horizontal setter, applied to the vertical axis.
            double maxValue = Math.Max(0, extentHeight - viewportHeight);

            offset = Math.Max(0, Math.Min(offset, maxValue));

            verticalOffset = offset;
            this.InvalidateMeasure();
        }

        public ScrollViewer ScrollOwner { get; set; }

        public Rect MakeVisible(Visual visual, Rect rectangle)
        {
            // Stays empty when the visual isn't one of this panel's children.
            Rect itemRect = Rect.Empty;
            UIElementCollection children = this.InternalChildren;
            for (int i = 0; i < children.Count; i++)
            {
                if (visual == children[i])
                {
                    IItemContainerGenerator itemContainerGenerator = this.ItemContainerGenerator;
                    GeneratorPosition genPosition = new GeneratorPosition(i, 0);
                    // The child's slot maps back to its data item index through the generator,
                    // with offset 0 because the child is already realized.
                    int itemIndex = itemContainerGenerator.IndexFromGeneratorPosition(genPosition);

                    itemRect = MakeVisible(itemIndex);

                    break;
                }
            }

            return itemRect;
        }

        /// <summary>
        /// Ensure item with given index is visible
        /// </summary>
        public Rect MakeVisible(int index)
        {
            ItemsControl itemOwner = ItemsControl.GetItemsOwner(this);
            int count = itemOwner.Items.Count;

            //ugly hard exit here
            if (index < 0 || index >= count)
            {
                // Out-of-range indices return Rect.Empty without scrolling.
                return Rect.Empty;
            }


            Rect itemRect = Rect.Empty;

            // These are the remainder and quotient by the per-line count from the last measure. In
            // Vertical orientation they are swapped when passed to InternalCalcItemRect, matching
            // ArrangeOverride's mapping. Example: Horizontal with 3 per row, index 7 gives row 2,
            // col 1.
            int col = index % CachedTileCountPerRowColumn;
            int row = index / CachedTileCountPerRowColumn;
            // Viewport rectangle in extent coordinates.
            Rect charRect = new Rect(horizontalOffset, verticalOffset, viewportWidth, viewportHeight);
            if (this.Orientation == Orientation.Horizontal)
            {
                itemRect = InternalCalcItemRect(row, col);

                if (!charRect.Contains(itemRect))
                {
                    // item isn't totally visible
                    double edge = itemRect.Top + itemRect.Height / 2;
                    // The item's vertical center decides the direction: if it lies nearer the
                    // bottom edge, the item is aligned to the viewport bottom, otherwise to its
                    // top. Example: viewport 0–300 and item 337.5–437.5 give a center of 387.5,
                    // which is 87.5 from the bottom, so the offset becomes 437.5 − 300 = 137.5.
                    if (Math.Abs(edge - charRect.Top) > Math.Abs(edge - charRect.Bottom))
                    {
                        SetVerticalOffset(itemRect.Bottom - viewportHeight);
                    }
                    else
                    {
                        SetVerticalOffset(itemRect.Top);
                    }
                }
            }
            else
            {
                itemRect = InternalCalcItemRect(col, row);

                if (!charRect.Contains(itemRect))
                {
                    // item isn't totally visible
                    double edge = itemRect.Left + itemRect.Width / 2;
                    // Same rule on the horizontal axis, using the item's horizontal center.
                    if (Math.Abs(edge - charRect.Left) > Math.Abs(edge - charRect.Right))
                    {
                        SetHorizontalOffset(itemRect.Right - viewportWidth);
                    }
                    else
                    {
                        SetHorizontalOffset(itemRect.Left);
                    }
                }
            }

            // The returned rectangle is in extent coordinates, not shifted by the scroll offsets.
            return itemRect;
        }

        public void LineUp()
        {
            // Line steps move a quarter of a tile, wheel steps half a tile and page steps one
            // viewport. All of them go through the clamping setters, so stepping past either end
            // stops at the boundary.
            SetVerticalOffset(verticalOffset - ItemHeight / 4.0);
        }

        public void LineDown()
        {
            SetVerticalOffset(verticalOffset + ItemHeight / 4.0);
        }

        public void LineLeft()
        {
            SetHorizontalOffset(horizontalOffset - ItemWidth / 4.0);
        }

        public void LineRight()
        {
            SetHorizontalOffset(horizontalOffset + ItemWidth / 4.0);
        }

        public void MouseWheelUp()
        {
            SetVerticalOffset(verticalOffset - ItemHeight / 2.0);
        }

        public void MouseWheelDown()
        {
            SetVerticalOffset(verticalOffset + ItemHeight / 2.0);
        }

        public void MouseWheelLeft()
        {
            SetHorizontalOffset(horizontalOffset - ItemWidth / 2.0);
        }

        public void MouseWheelRight()
        {
            SetHorizontalOffset(horizontalOffset + ItemWidth / 2.0);
        }

        public void PageUp()
        {
            SetVerticalOffset(verticalOffset - viewportHeight);
        }

        public void PageDown()
        {
            SetVerticalOffset(verticalOffset + viewportHeight);
        }

        public void PageLeft()
        {
            SetHorizontalOffset(horizontalOffset - viewportWidth);
        }

        public void PageRight()
        {
            SetHorizontalOffset(horizontalOffset + viewportWidth);
        }

        /// <summary>
        /// Backing delegate for ItemWidthChanged, raised only from the ItemWidth property callback;
        /// ItemHeight changes don't raise it.
        /// </summary>
        private EventHandler itemWidthChangedHandler;

        public event EventHandler ItemWidthChanged
        {
            add { itemWidthChangedHandler += value; }
            remove { itemWidthChangedHandler -= value; }
        }

        static VirtualizingTilePanel()
        {
            // Every property registered here is AffectsMeasure, so changing any of them reruns
            // layout and realization. Tile sizes default to 100 and orientation to Horizontal.
            ItemWidthProperty = DependencyProperty.Register
                ("ItemWidth", typeof(double), typeof(VirtualizingTilePanel),
                    new FrameworkPropertyMetadata((double)100,
                        FrameworkPropertyMetadataOptions.AffectsMeasure, OnItemWidthChanged));


            ItemHeightProperty = DependencyProperty.Register
                ("ItemHeight", typeof(double), typeof(VirtualizingTilePanel),
                    new FrameworkPropertyMetadata((double)100,
                        FrameworkPropertyMetadataOptions.AffectsMeasure));

            OrientationProperty = DependencyProperty.Register
                ("Orientation", typeof(Orientation), typeof(VirtualizingTilePanel),
                    new FrameworkPropertyMetadata(Orientation.Horizontal,
                        FrameworkPropertyMetadataOptions.AffectsMeasure));

            // WatchingItem's callback realizes that item's container at once, and
            // InternalCleanUpItems skips it, so it stays realized while scrolled out of view.
            WatchingItemProperty = DependencyProperty.Register(
                "WatchingItem", typeof(Object), typeof(VirtualizingTilePanel),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsMeasure, WatchingItemPropertyChanged));
        }

        private static void OnItemWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            VirtualizingTilePanel vtp = d as VirtualizingTilePanel;
            if (vtp != null && vtp.itemWidthChangedHandler != null)
                vtp.itemWidthChangedHandler(vtp, EventArgs.Empty);
        }

        public static readonly DependencyProperty ItemWidthProperty;

        public static readonly DependencyProperty ItemHeightProperty;

        public static readonly DependencyProperty OrientationProperty;

        public static readonly DependencyProperty WatchingItemProperty;

        private static void WatchingItemPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Set when the new value is found in the owner's items; the loop then stops with
            // itemIndex at that item. Matching is by reference, since both sides are typed object.
            bool lastItem = false;
            VirtualizingTilePanel vtp = d as VirtualizingTilePanel;
            ItemCollection itemCollection = ItemsControl.GetItemsOwner(vtp).Items;

            int itemIndex = -1;
            for (itemIndex = 0; itemIndex < itemCollection.Count; ++itemIndex)
            {
                if (itemCollection.GetItemAt(itemIndex) == e.NewValue)
                {
                    lastItem = true;
                    break;
                }
            }

            if (lastItem)
            {
                IItemContainerGenerator itemContainerGenerator = vtp.ItemContainerGenerator;
                GeneratorPosition genPosition = itemContainerGenerator.GeneratorPositionFromIndex(itemIndex);
                // A nonzero generator offset means the item has no container yet; an item that is
                // already realized is left as is.
                if (0 != genPosition.Offset)
                {
                    UIElementCollection children = vtp.InternalChildren;

                    // The slot right after the preceding realized child is the child slot
                    // for the new container.
                    int childIndex = genPosition.Index + 1;
                    using
                     (itemContainerGenerator.StartAt(genPosition, GeneratorDirection.Forward))
                    {
                        UIElement child = itemContainerGenerator.GenerateNext() as UIElement;
                        // Appending or inserting at this slot keeps InternalChildren in the
                        // generator's realized order, which the child-index-to-item-index mapping
                        // in ArrangeOverride and InternalCleanUpItems assumes.
                        if (childIndex >= children.Count)
                        {
                            vtp.AddInternalChild(child);
                        }
                        else
                        {
                            vtp.InsertInternalChild(childIndex, child);
                        }
                        itemContainerGenerator.PrepareItemContainer(child);
                    }
                }
            }
        }

        public double ItemWidth
        {
            get { return (double)GetValue(ItemWidthProperty); }
            set { SetValue(ItemWidthProperty, value); }
        }

        public double ItemHeight
        {
            get { return (double)GetValue(ItemHeightProperty); }
            set { SetValue(ItemHeightProperty, value); }
        }

        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        public object WatchingItem
        {
            get { return GetValue(WatchingItemProperty); }
            set { SetValue(WatchingItemProperty, value); }
        }

        public int[] GetVisibleDataItems()
        {
            // Returns null when the cached last index is below the first.
            if (CachedLastVisibleDataItem < CachedFirstVisibleDataItem)
            {
                return null;
            }

            // Lists each index from first to last inclusive; for example, first 6 and last 11 give
            // six entries, 6 through 11.
            int range = CachedLastVisibleDataItem - CachedFirstVisibleDataItem + 1;
            int[] results = new int[range];
            for (int i = 0; i < range; ++i)
            {
                results[i] = CachedFirstVisibleDataItem + i;
            }

            return results;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            Size desiredSize = Size.Empty;
            UIElementCollection children = this.InternalChildren;

            //emtpy scene
            if (this.DataItemCount == 0)
            {
                // With no items, the extent, viewport and cached values keep the values from the
                // previous pass.
                desiredSize = base.MeasureOverride(availableSize);
            }
            else
            {
                //update the required info
                desiredSize = this.InternalCalcRowColumnCount(availableSize);
                // Viewport takes the available size and extent takes the computed grid size; the
                // offset setters clamp against these.
                viewportWidth = availableSize.Width;
                viewportHeight = availableSize.Height;
                extentWidth = desiredSize.Width;
                extentHeight = desiredSize.Height;

                if (ScrollOwner != null)
                {
                    // Lets the ScrollViewer reread the extent, viewport and offsets.
                    ScrollOwner.InvalidateScrollInfo();
                }

                //determine the required data item range
                InternalCalcItemRangeFromVisibleArea(desiredSize);

                //ugly branch here
                if (-1 == this.CachedFirstVisibleDataItem ||
                    -1 == this.CachedLastVisibleDataItem)
                {
                    // An empty range means the viewport lies outside the extent, for example after
                    // items were removed. MakeVisible(0) moves the offset toward item 0 and
                    // invalidates measure, so a later pass recomputes the range.
                    MakeVisible(0);
                }
                else
                {
                    // Get the generator position of the first visible data item
                    IItemContainerGenerator generator = this.ItemContainerGenerator;

                    // GeneratorPositionFromIndex returns Offset 0 when the item already has a
                    // container at child Index. Otherwise, Index is the last realized child before
                    // it, so the new container belongs at Index + 1.
                    GeneratorPosition itemGeneratorPosition = generator.GeneratorPositionFromIndex(this.CachedFirstVisibleDataItem);

                    // And the position in the Children collection of the first visible data item
                    int childIndex = (itemGeneratorPosition.Offset == 0) ? 
                        itemGeneratorPosition.Index : 
                        itemGeneratorPosition.Index + 1;

                    bool newlyRealized;
                    using
                     (generator.StartAt(itemGeneratorPosition, GeneratorDirection.Forward, true))
                    {
                        // StartAt is called with allowStartAtRealizedItem true, so generation
                        // starts at the first visible item even when it is already realized.
                        // childIndex advances together with itemIndex because the range's
                        // containers end up contiguous in the children.
                        for (int itemIndex = this.CachedFirstVisibleDataItem; itemIndex <= this.CachedLastVisibleDataItem; ++itemIndex, ++childIndex)
                        {
                            //get the child from the item generator
                            UIElement child = generator.GenerateNext(out newlyRealized) as UIElement;

                            // A new container is placed at its slot before the generator prepares
                            // it.
                            if (newlyRealized)
                            {
                                // If the generator says this is a new element, we have to insert it in the Children collection and let the generator know we're done
                                if (childIndex >= children.Count)
                                {
                                    AddInternalChild(child);
                                }
                                else
                                {
                                    InsertInternalChild(childIndex, child);
                                }
                                generator.PrepareItemContainer(child);
                            }
                            else
                            {
                                // Otherwise we're just reusing an existing element			     	
                                UIElement validation = children[childIndex];
                            }
                        }
                    }
                }
                //ugly branch out here

                this.InternalCleanUpItems();

                //measure item
                foreach (UIElement child in children)
                {
                    // Runs after cleanup, so only in-range children and the WatchingItem container
                    // remain; each is measured against exactly the tile size.
                    child.Measure(new Size(ItemWidth, ItemHeight));
                }
            }

            // The desired size is the grid extent, which is at least the available size on each
            // finite axis.
            return desiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            UIElementCollection children = this.InternalChildren;

            if (children.Count > 0)
            {
                IItemContainerGenerator itemContainerGenerator = this.ItemContainerGenerator;
                GeneratorPosition genPosition = new GeneratorPosition();
                for (int childIndex = 0; childIndex < children.Count; ++childIndex)
                {
                    // Each realized child is mapped back to its item index; InternalChildren must
                    // be in the generator's realized order for this to pick the right item.
                    genPosition.Index = childIndex;
                    genPosition.Offset = 0;
                    int itemIndex = itemContainerGenerator.IndexFromGeneratorPosition(genPosition);

                    int row;
                    int col;
                    if (this.Orientation == Orientation.Horizontal)
                    {
                        // Horizontal fills rows, so with 3 per row item 7 goes to row 2, col 1.
                        // Vertical fills columns, so with 3 per column item 7 goes to col 2, row
                        // 1.
                        row = itemIndex / CachedTileCountPerRowColumn;
                        col = itemIndex % CachedTileCountPerRowColumn;
                    }
                    else
                    {
                        col = itemIndex / CachedTileCountPerRowColumn;
                        row = itemIndex % CachedTileCountPerRowColumn;
                    }

                    Rect itemRect = InternalCalcItemRect(row, col);
                    // Shifting by the scroll offsets turns extent coordinates into panel
                    // coordinates; this is how scrolling moves the tiles.
                    itemRect.Offset(-horizontalOffset, -verticalOffset);

                    UIElement child = children[childIndex];
                    child.Arrange(itemRect);
                }
            }

            return base.ArrangeOverride(finalSize);
        }

        protected override void OnItemsChanged(object sender, ItemsChangedEventArgs args)
        {
            switch (args.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    // Position.Index and ItemUICount address the affected realized children, so
                    // their containers are dropped to keep InternalChildren aligned with the
                    // generator.
                    this.RemoveInternalChildRange(args.Position.Index, args.ItemUICount);
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    // Setting the extent equal to the viewport makes the clamp limit 0, so both
                    // offsets reset to 0 and measure is invalidated.
                    this.extentHeight = this.viewportHeight;
                    this.extentWidth = this.viewportWidth;

                    SetHorizontalOffset(0);
                    SetVerticalOffset(0);
                    break;
            }
            base.OnItemsChanged(sender, args);
        }

        #region custom functions
        /// <summary>
        /// Property that returns the number of items in the data
        /// </summary>
        protected int DataItemCount
        {
            get
            {
                // Reads the live item count from the owning ItemsControl; unlike the Cached*
                // values, it needs no prior measure.
                ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);
                return itemsControl.Items.Count;
            }
        }

        /// <summary>
        /// Get the count of row/column
        /// </summary>
        protected int CachedRowColumnCount { get; set; }

        /// <summary>
        /// Get the count of item inside each row/column
        /// </summary>
        protected int CachedTileCountPerRowColumn { get; set; }

        /// <summary>
        /// Get the first visible item (item index)
        /// </summary>
        protected int CachedFirstVisibleDataItem { get; set; }

        /// <summary>
        /// Get the last visible item (item index)
        /// </summary>
        protected int CachedLastVisibleDataItem { get; set; }

        /// <summary>
        /// Get the space between items
        /// </summary>
        protected double CachedSpacing { get; set; }

        /// <summary>
        /// Compute the extend size given available size
        /// </summary>
        protected Size InternalCalcRowColumnCount(Size sizeGiven)
        {
            // Writes CachedTileCountPerRowColumn, CachedRowColumnCount and, for a finite axis,
            // CachedSpacing. The item-range calculation, MakeVisible and arrange all read these
            // afterwards.
            int dataCount = this.DataItemCount;
            Size resultSize = Size.Empty;
            switch (this.Orientation)
            {
                case Orientation.Vertical:
                    int rowCount;
                    double vertSpacing = 0.0;
                    if (double.IsInfinity(sizeGiven.Height))
                    {
                        //vert: unlimited height & row count limited
                        rowCount = dataCount;
                    }
                    else
                    {
                        //vert: fix hei & limited row count & spacing = 1/(n+1) 
                        rowCount = (int)(sizeGiven.Height / ItemHeight);
                        // Keeps at least one tile per column even when the height is smaller than
                        // one tile, which also keeps the later divisions by rowCount away from
                        // zero.
                        if (rowCount == 0)
                        {
                            rowCount = 1;
                        }

                        // Leftover height is shared as equal gaps above, between and below the
                        // rows, so n rows give n + 1 gaps. Example: height 350 and ItemHeight 100
                        // give 3 rows and spacing 50 / 4 = 12.5; the same spacing is used across
                        // columns too.
                        vertSpacing = (sizeGiven.Height - rowCount * ItemHeight) / (1 + rowCount);
                        CachedSpacing = vertSpacing;
                    }

                    // Column count is the ceiling of items over rows: 10 items in 3 rows give 3
                    // full columns plus one partial, so 4.
                    int nLastRowCount = dataCount % rowCount;
                    int colCount = dataCount / rowCount;
                    if (nLastRowCount > 0)
                    {
                        colCount++;
                    }
                    CachedTileCountPerRowColumn = rowCount;
                    CachedRowColumnCount = colCount;

                    // Width counts colCount tiles and colCount + 1 gaps. With an unbounded height,
                    // rowCount equals the item count, so everything fits in one column, spacing
                    // stays 0, and the height becomes the sum of the tile heights.
                    resultSize = new Size(colCount * ItemWidth + vertSpacing * (colCount + 1), sizeGiven.Height);
                    if (double.IsInfinity(sizeGiven.Height))
                    {
                        resultSize = new Size(resultSize.Width, rowCount * ItemHeight + vertSpacing * (rowCount - 1));
                    }

                    if (!double.IsInfinity(sizeGiven.Width))
                    {
                        // On a finite width, the extent is never narrower than the available
                        // width.
                        resultSize = new Size(Math.Max(resultSize.Width, sizeGiven.Width), resultSize.Height);
                    }
                    break;
                // The Horizontal case mirrors the vertical one with rows and columns swapped.
                // Example: width 350, ItemWidth 100 and 10 items give 3 per row, spacing 12.5 and
                // 4 rows, so the height is 4 × 100 + 5 × 12.5 = 462.5.
                default:
                    int colCount0;
                    double horiSpacing = 0.0;
                    // An unbounded width puts all items in one row with no spacing; CachedSpacing
                    // is then left at its previous value.
                    if (double.IsInfinity(sizeGiven.Width))
                    {
                        colCount0 = dataCount;
                    }
                    else
                    {
                        colCount0 = (int)(sizeGiven.Width / ItemWidth);
                        if (colCount0 == 0)
                        {
                            colCount0 = 1;
                        }

                        horiSpacing = (sizeGiven.Width - colCount0 * ItemWidth) / (1 + colCount0);
                        CachedSpacing = horiSpacing;
                    }

                    int nLastRowCount0 = dataCount % colCount0;
                    int rowCount0 = dataCount / colCount0;
                    if (nLastRowCount0 > 0)
                    {
                        rowCount0++;
                    }
                    CachedTileCountPerRowColumn = colCount0;
                    CachedRowColumnCount = rowCount0;

                    resultSize = new Size(sizeGiven.Width, rowCount0 * ItemHeight + horiSpacing * (rowCount0 + 1));
                    if (double.IsInfinity(sizeGiven.Width))
                    {
                        resultSize = new Size(colCount0 * ItemWidth + horiSpacing * (colCount0 - 1), resultSize.Height);
                    }
                    if (!double.IsInfinity(sizeGiven.Height))
                    {
                        resultSize = new Size(resultSize.Width, Math.Max(resultSize.Height, sizeGiven.Height));
                    }
                    break;
            }

            return resultSize;
        }

        /// <summary>
        /// Compute Items should visible with given area
        /// </summary>
        protected void InternalCalcItemRangeFromVisibleArea(Size sizeGiven)
        {
            // The extent spans from the origin to the computed grid size, and intersecting it with
            // the viewport gives the visible part.
            Rect extent = new Rect(new Point(0.0, 0.0), sizeGiven);
            Rect fullRect = new Rect(horizontalOffset, verticalOffset, viewportWidth, viewportHeight);
            fullRect.Intersect(extent);

            if (fullRect.IsEmpty)
            {
                // −1 marks that no items are visible; MeasureOverride checks for it and scrolls
                // toward item 0.
                this.CachedFirstVisibleDataItem = -1;
                this.CachedLastVisibleDataItem = -1;
                return;
            }

            int col1, row1, col2, row2;
            // A cell is one tile plus one gap, so truncating position / cell gives the cell under
            // a point. Example: ItemHeight 100, spacing 12.5 and vertical offset 230 give row 230
            // / 112.5 → 2; with 3 per row and col 0, the first item is 6.
            col1 = (int)(fullRect.TopLeft.X / (ItemWidth + CachedSpacing));
            row1 = (int)(fullRect.TopLeft.Y / (ItemHeight + CachedSpacing));
            if (this.Orientation == Orientation.Horizontal)
            {
                this.CachedFirstVisibleDataItem = this.CachedTileCountPerRowColumn * row1 + col1;
            }
            else
            {
                this.CachedFirstVisibleDataItem = this.CachedTileCountPerRowColumn * col1 + row1;
            }
            // Clamped into [0, count − 1] so the generator is never asked for an item past the
            // end.
            this.CachedFirstVisibleDataItem = Math.Max(0, Math.Min(this.CachedFirstVisibleDataItem, this.DataItemCount - 1));

            // The bottom-right corner can land on a column index equal to the per-row count, so
            // the range may include a few off-screen items, which are realized too. Example: X 350
            // / 112.5 → 3 and Y 530 / 112.5 → 4 give 3 × 4 + 3 = 15, clamped to 9 for 10 items.
            col2 = (int)(fullRect.BottomRight.X / (ItemWidth + CachedSpacing));
            row2 = (int)(fullRect.BottomRight.Y / (ItemHeight + CachedSpacing));
            if (this.Orientation == Orientation.Horizontal)
            {
                this.CachedLastVisibleDataItem = this.CachedTileCountPerRowColumn * row2 + col2;
            }
            else
            {
                this.CachedLastVisibleDataItem = this.CachedTileCountPerRowColumn * col2 + row2;
            }
            this.CachedLastVisibleDataItem = Math.Max(0, Math.Min(this.CachedLastVisibleDataItem, this.DataItemCount - 1));
        }

        /// <summary>
        /// Calc the item rest info - given its row & col within the global panel
        /// </summary>
        private Rect InternalCalcItemRect(int row, int col)
        {
            // Each cell is preceded by one gap, and every earlier cell adds its own gap: x = col ×
            // ItemWidth + (col + 1) × spacing. Example: col 2, row 1, 100×100 tiles and spacing
            // 12.5 give (237.5, 125).
            Point pos = new Point(col * ItemWidth, row * ItemHeight);
            pos.Offset(CachedSpacing + CachedSpacing * col, CachedSpacing + CachedSpacing * row);

            return new Rect(pos.X, pos.Y, ItemWidth, ItemHeight);
        }

        /// <summary>
        /// Remove items that are out of bondary after change
        /// </summary>
        private void InternalCleanUpItems()
        {
            // Walks the children from last to first so that removing one doesn't shift the indices
            // of those not yet checked.
            ItemCollection itemsGiven = ItemsControl.GetItemsOwner(this).Items;
            UIElementCollection children = this.InternalChildren;
            IItemContainerGenerator generator = this.ItemContainerGenerator;
            for (int childIndex = children.Count - 1; childIndex >= 0; --childIndex)
            {
                GeneratorPosition position = new GeneratorPosition(childIndex, 0);
                var itemIndex = generator.IndexFromGeneratorPosition(position);

                // The WatchingItem container is kept even when out of range; every other child
                // outside the cached first–last range is removed.
                if (itemsGiven.GetItemAt(itemIndex) != WatchingItem &&
                    (itemIndex < CachedFirstVisibleDataItem || itemIndex > CachedLastVisibleDataItem))
                {
                    // Both removals use the same position, computed before either runs, so
                    // InternalChildren and the generator stay in step.
                    RemoveInternalChildRange(childIndex, 1);
                    generator.Remove(position, 1);
                }
            }
        }
        #endregion
    }
}
