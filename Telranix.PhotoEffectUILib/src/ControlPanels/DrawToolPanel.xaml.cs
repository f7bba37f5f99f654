/*
 * Bakes freehand strokes from the viewer's DrawingAdorner into the image. CommitChanges draws the
 * current bitmap and then the stroke, scaled from viewer units to pixels, into a
 * RenderTargetBitmap. It hands the result to BitmapSourceMgr, commits it and clears the adorner's
 * path. It runs on mouse up and also before a colour or brush-size change, so strokes already
 * drawn keep the old pen and only new strokes use the new one. PhotoViewer must be set before
 * these handlers run.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

using Telranix.PhotoEffectLibrary;
using Telranix.PhotoEffectUILib.Base;
using Telranix.PhotoEffectUILib.Adorners;
using Telranix.PhotoEffectUILib.Helper;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
    /// <summary>
    /// Interaction logic for DrawToolPanel.xaml
    /// </summary>
    public partial class DrawToolPanel : EffectPanelBase
    {
        public DrawToolPanel()
        {
            InitializeComponent();
            // The colour picker calls OnColorPicked when its editing ends.
            colorPicker.EndEditCommand = new DelegateCommand(OnColorPicked);
        }

        public ImageViewer PhotoViewer { get; set; }

        private void CommitChanges()
        {
            DrawingAdorner adorner = PhotoViewer.EditAdorner as DrawingAdorner;

            if (adorner == null)
            {
                return;
            }

            Path drawPath = adorner.DrawingPath; // Which is a path
            // With no stroke drawn, nothing is rendered or committed.
            if (drawPath == null || drawPath.Data == null || drawPath.Data.IsEmpty())
            {
                return;
            }
            // Draw the line on the bitmap
            DrawingVisual drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = drawingVisual.RenderOpen();
            BitmapSource bitmapSource = PhotoViewer.BitmapSource;
            // The image is drawn at its pixel size, which matches the render target exactly
            // because at 96 DPI one unit is one pixel.
            drawingContext.DrawImage(
                bitmapSource, 
                new Rect(0, 0, 
                         bitmapSource.PixelWidth, 
                         bitmapSource.PixelHeight)); // Draw original bitmap at the same scale


            // The pen copies every stroke setting from the preview path, so the baked line looks
            // like what the user saw.
            Pen drawingPen = new Pen(drawPath.Stroke, // should be SolidColorBrush
                                     drawPath.StrokeThickness);
            drawingPen.StartLineCap = drawPath.StrokeStartLineCap;
            drawingPen.EndLineCap = drawPath.StrokeEndLineCap;
            drawingPen.LineJoin = drawPath.StrokeLineJoin;

            MatrixTransform transFormGeometry = null;
            
            // Stroke points are in viewer layout units, and this scale maps them to bitmap pixels.
            // For example, a 2000-pixel-wide image shown 500 units wide gives scaleX = 4, so x =
            // 100 lands on pixel 400 and the stroke thickness is scaled by 4 as well.
            double scaleX = bitmapSource.PixelWidth / PhotoViewer.ActualWidth;
            double scaleY = bitmapSource.PixelHeight / PhotoViewer.ActualHeight;
            Matrix m = Matrix.Identity;
            m.ScaleAt(scaleX,
                      scaleY,
                      0,0);
            transFormGeometry = new MatrixTransform(m);
            // The transform is pushed after DrawImage, so it scales only the stroke and not the
            // underlying image.
            drawingContext.PushTransform(transFormGeometry);
            
            drawingContext.DrawGeometry(null, drawingPen, drawPath.Data);

            // The context must be closed before the visual is rendered, or its content is not
            // complete.
            drawingContext.Close();
            
            // generate bitmap for drawing a line
            // Sized in pixels to match the source, so the committed bitmap keeps the original
            // resolution.
            RenderTargetBitmap bitmapSourceLine = new RenderTargetBitmap(
                                                      bitmapSource.PixelWidth,
                                                      bitmapSource.PixelHeight,
                                                      96, 
                                                      96,
                                                      PixelFormats.Pbgra32);
            bitmapSourceLine.Render(drawingVisual);

            // The new bitmap becomes the active one and is then committed, so later effects start
            // from the drawn-on image.
            BitmapSourceMgr.ActiveBitmapSource = bitmapSourceLine;
            BitmapSourceMgr.CommitChange();

            // Clearing prevents the same stroke from being baked again on the next commit, and it
            // drops any undo or redo copy.
            adorner.ClearDrawingPath();
        }

        private void OnColorPicked()
        {
            DrawingAdorner adorner = PhotoViewer.EditAdorner as DrawingAdorner;

            if (adorner == null)
            {
                return;
            }

            CommitChanges();

            // Only strokes drawn after this point use the new colour, because the earlier ones
            // were just committed.
            adorner.DrawingPath.Stroke = new SolidColorBrush(colorPicker.Color);
        }

        // Adorner has changed 
        public void Adorner_MouseUp(object sender, MouseButtonEventArgs e)
        {
            CommitChanges();
        }

        private void OnBrushSizeSliderValueChanged(object sender,
                                                   RoutedPropertyChangedEventArgs<double> e)
        {
            // Each brush preview is resized to the slider value times the integer in its Tag. For
            // example, a slider value of 2 and a Tag of "3" give a 6 by 6 icon.
            foreach (ListBoxItem brushSizeItem in listboxBrushSize.Items)
            {
                FrameworkElement brushIndicator = brushSizeItem.Content as FrameworkElement;

                int stepSize;

                if (brushIndicator != null && int.TryParse(brushIndicator.Tag.ToString(), out stepSize))
                {
                    brushIndicator.Width = e.NewValue * stepSize;
                    brushIndicator.Height = e.NewValue * stepSize;
                    // Clearing the selection raises SelectionChanged with no added items, which
                    // OnBrushSizeChanged ignores, so the user must pick a size again to apply it.
                    listboxBrushSize.SelectedItem = null;
                }
            }

        }
        
        private void OnBrushSizeChanged(object sender, SelectionChangedEventArgs e)
        {
            if (PhotoViewer == null || PhotoViewer.EditAdorner == null)
            {
                return;
            }
            if (e.AddedItems.Count > 0)
            {
                ListBoxItem brushSize = e.AddedItems[0] as ListBoxItem;

                if (brushSize != null)
                {
                    FrameworkElement brushIcon = brushSize.Content as FrameworkElement;
                    if (brushIcon != null)
                    {
                        // Get the new value (width)
                        DrawingAdorner adorner = PhotoViewer.EditAdorner as DrawingAdorner;

                        if (adorner != null)
                        {
                            CommitChanges();

                            // The new thickness is the icon's current width, so it reflects the
                            // slider scaling. Earlier strokes were committed first and keep their
                            // thickness.
                            adorner.DrawingPath.StrokeThickness = (double)brushIcon.Width;
                        }
                    }
                }
            }

        }

    }
}
