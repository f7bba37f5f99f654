/*
 * Lets the user shift the transparency of the image open in an ImageViewer with one slider. The
 * constructor keeps the viewer's bitmap and reads every pixel's alpha to set the slider range.
 * Each value change then reruns TransparencyEffect on that same bitmap and publishes the result to
 * BitmapSourceMgr as a PNG. Because the effect always starts from the bitmap taken at
 * construction, moving the slider back and forth does not compound earlier changes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using Telranix.PhotoEffectLibrary;
using Telranix.PhotoEffectLibrary.Base;
using Telranix.PhotoEffectLibrary.WPFEffects;
using Telranix.PhotoEffectUILib.Base;
using Telranix.PhotoEffectUILib.Controls;
using Telranix.PhotoEffectUILib.Helper;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
    public partial class TransparencyControlPanel : EffectPanelBase
    {
        #region Member variables

        /// <summary>
        /// The viewer's bitmap as given, before any format conversion; every apply starts from it.
        /// </summary>
        BitmapSource _imageSource;
        /// <summary>
        /// Alpha of each pixel, indexed [row, column] and filled by UpdateUI.
        /// </summary>
        byte[,] _imageSourceAlphas;

        #endregion

        #region Operations, Properties and Delegates

        /// <summary>
        /// Throws when the viewer is null or has no bitmap, so a constructed panel always has a
        /// source to work on.
        /// </summary>
        public TransparencyControlPanel(ImageViewer viewer)
        {
            InitializeComponent();
            if (viewer != null && viewer.BitmapSource != null)
            {
                _imageSource = viewer.BitmapSource;
                UpdateUI(_imageSource);
                return;
            }
            throw (new Exception("no image opened"));
        }

        void UpdateUI(BitmapSource source)
        {
            // Formats without an alpha channel (a JPEG's Bgr24) are read as Bgra32, where every
            // pixel is opaque, so the alpha offset below always exists.
            if (source.Format != System.Windows.Media.PixelFormats.Bgra32)
            {
                source = new FormatConvertedBitmap(source, System.Windows.Media.PixelFormats.Bgra32, null, 0);
            }
            int width = source.PixelWidth;
            int height = source.PixelHeight;
            // Bytes per pixel, rounded up; Bgra32's 32 bits give 4, so a 100-pixel row takes 400
            // bytes, which is used as the stride.
            int bytespp = (source.Format.BitsPerPixel + 7) / 8;
            int rowBytes = width * bytespp;
            int totalBytes = rowBytes * height;
            byte[] buffer = new byte[totalBytes];
            source.CopyPixels(new Int32Rect(0, 0, width, height), buffer, rowBytes, 0);
            _imageSourceAlphas = new byte[height, width];
            int r, g, b, a;
            // a receives the byte offset of the alpha channel within one pixel.
            MathUtility.GetChannelIndex(source.Format, out r, out g, out b, out a);
            int ii = 0;
            byte maxAlpha = 0;
            byte minAlpha = 255;
            for (int y = 0; y < height; ++y)
            {
                for (int x = 0; x < width; ++x)
                {
                    maxAlpha = Math.Max(maxAlpha, buffer[ii + a]);
                    minAlpha = Math.Min(minAlpha, buffer[ii + a]);
                    _imageSourceAlphas[y, x] = buffer[ii + a];
                    ii += bytespp;
                }
            }
            // The range comes from the alpha extremes: with alphas from 40 to 200, the slider runs
            // from -200 to 215. The negative end matches the largest alpha, and the positive end
            // matches the headroom left above the smallest alpha.
            _transparencySlider.Minimum = -maxAlpha;
            _transparencySlider.Maximum = 255 - minAlpha;
        }

        void OnApply()
        {
            try
            {
                TransparencyEffect effect = new TransparencyEffect();
                if (effect != null)
                {
                    int width = _imageSource.PixelWidth;
                    int height = _imageSource.PixelHeight;
                    // The sign picks the direction and the magnitude gives the amount: -30 gives
                    // AlphaChange 30 with IsToTransparent true. The cast to byte drops any
                    // fraction, so 12.7 becomes 12, and the slider limits keep the magnitude
                    // within 0 to 255.
                    if (_transparencySlider.Value >= 0)
                    {
                        effect.AlphaChange = (byte)(_transparencySlider.Value);
                        effect.IsToTransparent = false;
                    }
                    else
                    {
                        effect.AlphaChange = (byte)(-_transparencySlider.Value);
                        effect.IsToTransparent = true;
                    }
                    BitmapSourceMgr.ActiveBitmapSource = effect.Apply(_imageSource);
                    // Marked as PNG, a format that can store the alpha channel.
                    BitmapSourceMgr.ImageType = ImageFormatType.PNG;
                }
            }
            catch (Exception exp)
            {
            }
        }

        void OnValueChanged(object sender, RoutedEventArgs e)
        {
            // Setting Handled stops the routed event from bubbling to parent elements once the
            // effect has been applied.
            OnApply();
            e.Handled = true;
        }
        #endregion
    }
}
