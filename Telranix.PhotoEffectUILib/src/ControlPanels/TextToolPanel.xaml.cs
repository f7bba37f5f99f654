/*
 * Lets the user type text, choose its font, size and colour, click the overlay canvas to place it,
 * and then draw it into the picture on confirm. Loading the panel makes the canvas take clicks and
 * hooks the click handler, and unloading undoes both and removes the preview. Each click creates
 * or moves a single TextBlock preview on the canvas. UpdatePreview copies the current text,
 * typeface, size and colour onto that preview whenever a setting changes. On confirm, the
 * preview's text is drawn over the bitmap at the clicked point, scaled from viewer units to
 * pixels, and the result becomes the active bitmap, while cancel only removes the preview.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telranix.PhotoEffectUILib.Base;
using Telranix.PhotoEffectUILib.Controls;
using Telranix.PhotoEffectUILib.Helper;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
    public partial class TextToolPanel : EffectPanelBase
    {
        #region Private Fields

        private ImageViewer _imageviewer;
        private FontManager _fontMgr;
        private AdornerCanvas _canvas;
        /// <summary>The text as placed on the canvas, until it is drawn into the picture.</summary>
        private TextBlock _preview;
        /// <summary>
        /// Last click point in canvas coordinates, read again by OnConfirmed to place the drawn
        /// text.
        /// </summary>
        private Point _position;

        #endregion

        #region Constructors

        public TextToolPanel(ImageViewer viewer, AdornerCanvas canvas)
        {
            _canvas = canvas;

            _imageviewer = viewer;
            
            _fontMgr = new FontManager();
            // The font manager is the binding source for the panel's controls and is set before
            // InitializeComponent builds them.
            this.DataContext = _fontMgr;

            InitializeComponent();

            this.Loaded += new System.Windows.RoutedEventHandler(TextToolPanel_Loaded);
            this.Unloaded += new System.Windows.RoutedEventHandler(TextToolPanel_Unloaded);
            // Finishing an edit in the colour picker refreshes the preview.
            colorPicker.EndEditCommand = new DelegateCommand(UpdatePreview);
        }

        #endregion

        #region Event Handlers

        private void TextToolPanel_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Stops the canvas taking clicks and unhooks the handler, so clicks on the canvas no
            // longer place text once the panel is gone.
            _canvas.IsHitTestVisible = false;
            _canvas.MouseLeftButtonDown -= OnCanvasMouseDown;
            RemovePreview();
        }

        private void TextToolPanel_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Preselects the default preview font in the font combo box.
            SelectFont(FontManager.DefaultPreviewFontFamily.Source);
            _canvas.IsHitTestVisible = true;
            // A canvas without a background lets clicks through its empty parts.
            if (_canvas.Background == null)
            {
                _canvas.Background = Brushes.Transparent;
            }
            _canvas.MouseLeftButtonDown += OnCanvasMouseDown;
        }

        /// <summary>A click on the canvas places the text there (or moves it).</summary>
        private void OnCanvasMouseDown(object sender, MouseButtonEventArgs e)
        {
            _position = e.GetPosition(_canvas);
            // Only one preview exists, so later clicks reuse it and just move it.
            if (_preview == null)
            {
                _preview = new TextBlock();
                _canvas.Children.Add(_preview);
            }
            Canvas.SetLeft(_preview, _position.X);
            Canvas.SetTop(_preview, _position.Y);
            UpdatePreview();
            // Marks the click handled so it does not bubble on to the canvas's ancestors.
            e.Handled = true;
        }

        private void OnTextSettingsChanged(object sender, RoutedEventArgs e)
        {
            UpdatePreview();
        }

        /// <summary>
        /// Draws the placed text into the picture at the same place and size as shown, then
        /// confirms.
        /// </summary>
        public override void OnConfirmed(object sender, RoutedEventArgs e)
        {
            BitmapSource bitmap = _imageviewer.BitmapSource;
            // Nothing is drawn when no text was placed, the text is empty, no picture is loaded or
            // the viewer has no width yet, which would make the scale a division by zero. The
            // preview is still removed and confirmation still goes ahead.
            if (_preview != null && bitmap != null && !string.IsNullOrEmpty(_preview.Text) && _imageviewer.ActualWidth > 0)
            {
                // The click point is converted to viewer coordinates because the scale below is
                // relative to the viewer's size.
                Point origin = _canvas.TranslatePoint(_position, _imageviewer);
                // Viewer units to picture pixels, as the other tools scale their strokes.
                double scaleX = bitmap.PixelWidth / _imageviewer.ActualWidth;
                // Example: a 2000-pixel-wide picture shown 500 units wide gives scaleX 4, so a
                // click at viewer x 100 puts the text at pixel 400, drawn four times larger to
                // match its size on screen.
                double scaleY = bitmap.PixelHeight / _imageviewer.ActualHeight;
                // Uses the same text, typeface, size and brush as the preview, so the drawn result
                // matches what was shown.
                FormattedText text = new FormattedText(_preview.Text, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                    CurrentTypeface(), CurrentFontSize(), _preview.Foreground, VisualTreeHelper.GetDpi(this).PixelsPerDip);
                DrawingVisual drawingVisual = new DrawingVisual();
                using (DrawingContext drawingContext = drawingVisual.RenderOpen())
                {
                    // The picture is drawn first, at its pixel size, so the text lands on top of
                    // it.
                    drawingContext.DrawImage(bitmap, new Rect(0, 0, bitmap.PixelWidth, bitmap.PixelHeight));
                    // The matrix scales and then shifts by origin times scale, so text drawn at
                    // (0,0) lands on the clicked spot in pixel coordinates.
                    drawingContext.PushTransform(new MatrixTransform(scaleX, 0, 0, scaleY, origin.X * scaleX, origin.Y * scaleY));
                    drawingContext.DrawText(text, new Point(0, 0));
                    // Popping the transform limits the scaling to the text.
                    drawingContext.Pop();
                }
                // 96 DPI keeps one drawing unit to one pixel.
                RenderTargetBitmap rtb = new RenderTargetBitmap(bitmap.PixelWidth, bitmap.PixelHeight, 96, 96, PixelFormats.Pbgra32);
                rtb.Render(drawingVisual);
                BitmapSourceMgr.ActiveBitmapSource = rtb;
            }
            // The preview is removed whether or not anything was drawn.
            RemovePreview();
            base.OnConfirmed(sender, e);
        }

        public override void OnCanceled(object sender, RoutedEventArgs e)
        {
            RemovePreview();
            base.OnCanceled(sender, e);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Prefers the typeface chosen in the font manager. Otherwise it uses the normal style of
        /// the selected family, or of the default preview family when nothing is selected.
        /// </summary>
        private Typeface CurrentTypeface()
        {
            if (_fontMgr.SelectedTypeface != null)
            {
                return _fontMgr.SelectedTypeface.TypeFace;
            }
            FontFamily family = _fontMgr.SelectedFontItem != null ? _fontMgr.SelectedFontItem.FontFamily : FontManager.DefaultPreviewFontFamily;
            return new Typeface(family, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
        }

        private double CurrentFontSize()
        {
            // Falls back to 12 when nothing is selected or the selected item is not a double.
            return fontSizeComboBox.SelectedItem is double ? (double)fontSizeComboBox.SelectedItem : 12.0;
        }

        private void UpdatePreview()
        {
            // Before the first click there is no preview to update.
            if (_preview == null)
            {
                return;
            }
            Typeface typeface = CurrentTypeface();
            _preview.Text = textBoxText.Text;
            _preview.FontFamily = typeface.FontFamily;
            _preview.FontStyle = typeface.Style;
            _preview.FontWeight = typeface.Weight;
            _preview.FontStretch = typeface.Stretch;
            _preview.FontSize = CurrentFontSize();
            // OnConfirmed reuses this brush to draw the final text.
            _preview.Foreground = new SolidColorBrush(colorPicker.Color);
        }

        private void RemovePreview()
        {
            if (_preview != null)
            {
                _canvas.Children.Remove(_preview);
                // Cleared so that the next click creates a new TextBlock.
                _preview = null;
            }
        }

        private void SelectFont(string fontname)
        {
            foreach (object item in fontComboBox.Items)
            {
                FontItem fi = item as FontItem;
                // Case-insensitive match on the family name. If several items match, the last one
                // stays selected, and if none match the selection is unchanged.
                if ((fi != null) && (String.Compare(fi.FamilyName, fontname, true) == 0))
                    fontComboBox.SelectedItem = item;
            }
        }

        #endregion
    }
}
