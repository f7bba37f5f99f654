/*
 * Copies a region of the viewed image onto itself when the user ends a selection on the viewer's
 * edit adorner. It also lets the user pick the clone brush size. PhotoViewer must be set before
 * the panel loads, because OnLoaded subscribes to the adorner's SelectionEnded event. Each time a
 * selection ends, the whole image is drawn. The same image is then drawn again, shifted by the
 * clone offset and clipped to the clone region, and the flattened result replaces the active
 * bitmap.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telranix.PhotoEffectLibrary;
using Telranix.PhotoEffectUILib.Adorners;
using Telranix.PhotoEffectUILib.Base;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
	/// <summary>
	/// Interaction logic for CloneToolPanel.xaml
	/// </summary>
	public partial class CloneToolPanel : EffectPanelBase
	{
		#region Public Members

		public ImageViewer PhotoViewer { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public CloneToolPanel()
		{
			InitializeComponent();
			this.Loaded += OnLoaded;
		}

		#endregion

		#region Public Methods

		#endregion

		#region Private Methods

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// Removing the handler before adding it keeps a single subscription if Loaded fires
			// more than once.
			PhotoViewer.EditAdorner.SelectionEnded -= Selector_SelectionEnded;
			PhotoViewer.EditAdorner.SelectionEnded += Selector_SelectionEnded;
		}

		private void Selector_SelectionEnded(object sender, RoutedEventArgs e)
		{
			// Only a CloneAdorner carries an offset and a region, so other adorners are ignored.
			CloneAdorner info = PhotoViewer.EditAdorner as CloneAdorner;
			if(info == null)
				return;
			Vector offset = info.CloneOffset;
			PathGeometry clonedPath = info.CloneRegion;
			BitmapSource orgBmp = PhotoViewer.BitmapSource;
			DrawingVisual drawingVisual = new DrawingVisual();
			DrawingContext drawingContext = drawingVisual.RenderOpen();
			drawingContext.DrawImage(orgBmp, new Rect(0, 0, orgBmp.PixelWidth, orgBmp.PixelHeight));
			// The clip is pushed before the transform, so the region stays in image coordinates
			// while only the second drawing moves; an offset of (10, 0) fills the region with
			// pixels taken from 10 to its left.
			drawingContext.PushClip(clonedPath);
			drawingContext.PushTransform(new TranslateTransform(offset.X, offset.Y));
			drawingContext.DrawImage(orgBmp, new Rect(0, 0, orgBmp.PixelWidth, orgBmp.PixelHeight));
			drawingContext.Pop();
			drawingContext.Pop();
			drawingContext.Close();
			// At 96 DPI one unit equals one pixel, which matches the pixel-sized rectangles drawn
			// above.
			RenderTargetBitmap rtb = new RenderTargetBitmap(orgBmp.PixelWidth, orgBmp.PixelHeight, 96, 96, PixelFormats.Pbgra32);
			rtb.Render(drawingVisual);
			BitmapSourceMgr.ActiveBitmapSource = rtb;
		}

		private void OnBrushSizeChanged(object sender, SelectionChangedEventArgs e)
		{
			if(PhotoViewer == null || PhotoViewer.EditAdorner == null)
				return;
			if(e.AddedItems.Count > 0)
			{
				ListBoxItem lbi = e.AddedItems[0] as ListBoxItem;
				if(lbi != null)
				{
					FrameworkElement fw = lbi.Content as FrameworkElement;
					if(fw != null)
					{
						CloneAdorner info = PhotoViewer.EditAdorner as CloneAdorner;
						if(info != null)
						{
							// The item's width is treated as a diameter, so an item 20 wide sets a
							// radius of 10.
							info.CloneRadius = fw.Width / 2;
						}
					}
				}
			}
		}

		private void OnBrushSizeSliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			foreach(ListBoxItem lbi in listboxBrushSize.Items)
			{
				FrameworkElement fw = lbi.Content as FrameworkElement;
				int i;
				// Tag holds an integer multiplier; with a slider value of 3 and a Tag of 4, the
				// preview becomes 12 by 12.
				if(fw != null && Int32.TryParse(fw.Tag.ToString(), out i))
				{
					fw.Width = e.NewValue * i;
					fw.Height = e.NewValue * i;
					// After selection is cleared, a new size reaches the adorner only when an item
					// is picked again.
					listboxBrushSize.SelectedItem = null;
				}
			}
		}
		#endregion
	}
}
