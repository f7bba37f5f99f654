/*
 * Lets the user pick a new pixel size through two text boxes, two sliders or a preset list, and
 * applies a Resize effect to BitmapSourceMgr's current bitmap. Text boxes and sliders mirror each
 * other, and four guard flags suppress the echo events this mirroring causes. When Keep Proportion
 * is checked, the other dimension is derived from _ratio. A size is committed on Enter, on lost
 * focus, on slider release or on preset choice. Each commit clamps to the slider ranges and is
 * skipped if it is within one pixel of the last applied size.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

using Telranix.PhotoEffectUILib.Base;
using Telranix.PhotoEffectLibrary.ShaderEffects;
using Telranix.PhotoEffectLibrary.WPFEffects;

using Effect = Telranix.PhotoEffectLibrary.WPFEffects.EffectBase;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
    /// <summary>
    /// Interaction logic for ResizePanel.xaml
    /// </summary>
    public partial class ResizePanel : EffectPanelBase
    {
        private ImageViewer _imageViewer = null;
        /// <summary>
        /// Each guard flag, when false, makes the matching control's next change handler skip its
        /// work; the handler then sets the flag back to true.
        /// </summary>
        private bool _handleWidthChange = true;
        private bool _handleHeightChange = true;
        private bool _handleWidthSlider = true;
        private bool _handleHeightSlider = true;
        /// <summary>
        /// Width divided by height of the viewer's bitmap; for example, 1600 by 1200 gives about
        /// 1.333.
        /// </summary>
        private double _ratio;
        /// <summary>
        /// The last size applied; it starts at 0 by 0, so the first real commit always resizes.
        /// </summary>
        private Size _newSize;

        public ResizePanel(ImageViewer imageViewer)
        {
            _imageViewer = imageViewer;
            _effect = new PhotoEffectLibrary.WPFEffects.Resize();
            InitializeComponent();
            if (_imageViewer != null && _imageViewer.BitmapSource != null)
            {
                // The fields are filled before the change handlers are attached, so this initial
                // fill triggers no mirroring.
                UpdateUI(_imageViewer.BitmapSource.PixelWidth, _imageViewer.BitmapSource.PixelHeight);
                _ratio = (double)_imageViewer.BitmapSource.PixelWidth / (double)_imageViewer.BitmapSource.PixelHeight;
            }
            textBoxImageWidth.TextChanged += new System.Windows.Controls.TextChangedEventHandler(textBoxImageWidth_TextChanged);
            textBoxImageHeight.TextChanged += new System.Windows.Controls.TextChangedEventHandler(textBoxImageHeight_TextChanged);
            sliderWidth.ValueChanged += new RoutedPropertyChangedEventHandler<double>(sliderWidth_ValueChanged);
            sliderHeight.ValueChanged += new RoutedPropertyChangedEventHandler<double>(sliderHeight_ValueChanged);
        }

        void sliderHeight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (_handleHeightSlider)
            {
                textBoxImageHeight.Text = ((int)e.NewValue).ToString();
            }
            _handleHeightSlider = true;
        }

        void sliderWidth_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (_handleWidthSlider)
            {
                textBoxImageWidth.Text = ((int)e.NewValue).ToString();
            }
            _handleWidthSlider = true;
        }

        void textBoxImageHeight_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            int height;
            if (_handleHeightChange && int.TryParse(textBoxImageHeight.Text, out height))
            {
                _handleHeightSlider = false;
                // The cleared slider flag stops the slider handler from writing its truncated
                // value back into this text box.
                sliderHeight.Value = height;
                if (checkboxKeepProportion.IsChecked.Value)
                {
                    // With _ratio 1.5 and a height of 400, the width becomes 600. The cleared
                    // flags keep the width handlers from recomputing the height in turn.
                    int width = (int)(height * _ratio);
                    _handleWidthChange = false;
                    textBoxImageWidth.Text = width.ToString();
                    _handleWidthSlider = false;
                    sliderWidth.Value = width;
                }
            }
            _handleHeightChange = true;
        }

        void textBoxImageWidth_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            int width;
            if (_handleWidthChange && int.TryParse(textBoxImageWidth.Text, out width))
            {
                _handleWidthSlider = false;
                sliderWidth.Value = width;
                if (checkboxKeepProportion.IsChecked.Value)
                {
                    // Integer truncation applies: a width of 800 with _ratio 1.5 gives 533, not
                    // 533.33.
                    int height = (int)(width / _ratio);
                    _handleHeightChange = false;
                    textBoxImageHeight.Text = height.ToString();
                    _handleHeightSlider = false;
                    sliderHeight.Value = height;
                }
            }
            _handleWidthChange = true;
        }
        
        private void UpdateUI(int width, int height)
        {
            textBoxImageWidth.Text = width.ToString();
            textBoxImageHeight.Text = height.ToString();
            sliderWidth.Value = width;
            sliderHeight.Value = height;
        }

        private void ResizeImage(Size newSize)
        {
            Resize resize = _effect as Resize;
            if (resize != null)
            {
                resize.NewSize = newSize;
                BitmapSourceMgr.ActiveBitmapSource = _effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            }
        }

        void OnPresetSizeSelected(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                System.Windows.Controls.ComboBoxItem item = e.AddedItems[0] as System.Windows.Controls.ComboBoxItem;
                if (item != null)
                {
                    string sizeDesc = item.Content as string;
                    Size sizePreset = GetPresetSize(sizeDesc);
                    if (!sizePreset.IsEmpty)
                    {
                        // All four flags are cleared so that UpdateUI's writes neither mirror into
                        // each other nor re-derive a dimension from the old ratio.
                        _handleWidthChange = false;
                        _handleHeightChange = false;
                        _handleWidthSlider = false;
                        _handleHeightSlider = false;
                        UpdateUI((int)sizePreset.Width, (int)sizePreset.Height);
                        _newSize = sizePreset;
                        ResizeImage(sizePreset);
                        // Reads the ratio again from the viewer's bitmap after the resize, so
                        // proportional edits follow the preset's shape.
                        _ratio = (double)_imageViewer.BitmapSource.PixelWidth / (double)_imageViewer.BitmapSource.PixelHeight;
                    }
                }
            }
        }

        private Size GetPresetSize(string sizeDesc)
        {
            Size size = new Size();
            // Expects the text inside parentheses as width*height; for example, "Label (640*480)"
            // yields 640 by 480. Only the first occurrence of each delimiter counts.
            int leftBrace = sizeDesc.IndexOf('(');
            int rightBrace = sizeDesc.IndexOf(')');
            int sep = sizeDesc.IndexOf('*');
            // Returns Size.Empty if any delimiter is missing or the order is not '(' then '*' then
            // ')'.
            if (-1 == leftBrace || -1 == rightBrace || -1 == sep || leftBrace >= sep || leftBrace > rightBrace || sep >= rightBrace)
            {
                return Size.Empty;
            }
            string first = sizeDesc.Substring(leftBrace + 1, sep - leftBrace - 1);
            string second = sizeDesc.Substring(sep + 1, rightBrace - sep - 1);
            double doubleValue;
            if (double.TryParse(first, out doubleValue))
            {
                size.Width = doubleValue;
            }
            else
            {
                return Size.Empty;
            }
            if (double.TryParse(second, out doubleValue))
            {
                size.Height = doubleValue;
            }
            else
            {
                return Size.Empty;
            }
            return size;
        }

        private Size GetCustomSize()
        {
            double width;
            if (!double.TryParse(textBoxImageWidth.Text, out width))
            {
                return Size.Empty;
            }
            double height;
            if (!double.TryParse(textBoxImageHeight.Text, out height))
            {
                return Size.Empty;
            }
            bool needUpdateUI = false;

            // Clamping runs width, height, then width again, because fixing the height under Keep
            // Proportion can push the width back out of range. With ratio 1, a width maximum of
            // 4000, a height maximum of 3000 and an input of 5000, the width becomes 4000 and the
            // height 4000; the height then clamps to 3000, which brings the width to 3000; the
            // third check passes.
            if (width > sliderWidth.Maximum)
            {
                needUpdateUI = true;
                width = sliderWidth.Maximum;
                if (checkboxKeepProportion.IsChecked.Value)
                {
                    height = width / _ratio;
                }
            }
            if (height > sliderHeight.Maximum)
            {
                needUpdateUI = true;
                height = sliderHeight.Maximum;
                if (checkboxKeepProportion.IsChecked.Value)
                {
                    width = height * _ratio;
                }
            }
            if (width > sliderWidth.Maximum)
            {
                needUpdateUI = true;
                width = sliderWidth.Maximum;
                if (checkboxKeepProportion.IsChecked.Value)
                {
                    height = width / _ratio;
                }
            }
            // The same three-step order applies to the minimums, for the same reason.
            if (width < sliderWidth.Minimum)
            {
                needUpdateUI = true;
                width = sliderWidth.Minimum;
                if (checkboxKeepProportion.IsChecked.Value)
                {
                    height = width / _ratio;
                }
            }
            if (height < sliderHeight.Minimum)
            {
                needUpdateUI = true;
                height = sliderHeight.Minimum;
                if (checkboxKeepProportion.IsChecked.Value)
                {
                    width = height * _ratio;
                }
            }
            if (width < sliderWidth.Minimum)
            {
                needUpdateUI = true;
                width = sliderWidth.Minimum;
                if (checkboxKeepProportion.IsChecked.Value)
                {
                    height = width / _ratio;
                }
            }
            if (needUpdateUI)
            {
                // Only clamped values are written back, as truncated integers, so the fields show
                // the size actually applied.
                UpdateUI((int)width, (int)height);
            }
            return new Size(width, height);
        }

        private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Size size = GetCustomSize();
                if (!size.IsEmpty)
                {
                    // A difference under one pixel in both dimensions counts as no change, so the
                    // same size is not applied twice.
                    if (Math.Abs(size.Width - _newSize.Width) < 1
                        && Math.Abs(size.Height - _newSize.Height) < 1)
                    {
                        return;
                    }
                    _newSize = size;
                    ResizeImage(size);
                }
            }
        }

        /// <summary>
        /// Releasing a slider commits the size; while dragging, the slider only mirrors into its
        /// text box.
        /// </summary>
        private void sliderWidth_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Size size = GetCustomSize();
            if (!size.IsEmpty)
            {
                if (Math.Abs(size.Width - _newSize.Width) < 1
                        && Math.Abs(size.Height - _newSize.Height) < 1)
                {
                    return;
                }
                _newSize = size;
                ResizeImage(size);
            }
        }

        private void checkboxKeepProportion_Checked(object sender, RoutedEventArgs e)
        {
            if (_imageViewer != null
                && _imageViewer.BitmapSource != null)
            {
                // Re-reads the ratio when Keep Proportion is turned on, so derived dimensions
                // follow the bitmap's current shape.
                _ratio = (double)_imageViewer.BitmapSource.PixelWidth / (double)_imageViewer.BitmapSource.PixelHeight;
            }
        }

        private void textBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving a text box commits its value the same way pressing Enter does.
            Size size = GetCustomSize();
            if (!size.IsEmpty)
            {
                if (Math.Abs(size.Width - _newSize.Width) < 1
                        && Math.Abs(size.Height - _newSize.Height) < 1)
                {
                    return;
                }
                _newSize = size;
                ResizeImage(size);
            }
        }

    }
}
