// Stand-in for MonetEngine.MonetPhotoFramePreview, the engine's photo-in-frame editor preview: a WPF
// element that draws nothing. It holds the photo taken from a file or the clipboard (there is no
// scanner here), and how it is scaled, moved and turned in the frame; SavePhoto writes the photo,
// SaveResult the photo as placed.
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace MonetEngine
{
    public partial class MonetPhotoFramePreview : FrameworkElement
    {
        private const double SmallStep = 0.02;   // part of the photo's size moved per nudge
        private const int SmallAngle = 1;
        private const int LargeAngle = 90;

        private BitmapSource _photo;
        private double _scale = 1.0;
        private Vector _offset;
        private int _angle;

        public bool IsPhotoValid()
        {
            return _photo != null;
        }

        public void AcquireImageFromFile(string fileName)
        {
            try
            {
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = new Uri(Path.GetFullPath(fileName));
                image.EndInit();
                image.Freeze();
                SetPhoto(image);
            }
            catch (Exception)
            {
            }
        }

        public void AcquireImageFromClipboard()
        {
            if (Clipboard.ContainsImage())
                SetPhoto(Clipboard.GetImage());
        }

        // No scanner can be reached here, so nothing is acquired.
        public void AcquireImageFromTwain()
        {
        }

        private void SetPhoto(BitmapSource photo)
        {
            _photo = photo;
            _scale = 1.0;
            _offset = new Vector();
            _angle = 0;
        }

        public void SetPhotoScale(double scale)
        {
            if (scale > 0)
                _scale = scale;
        }

        public void MoveLeft() { _offset.X -= SmallStep; }
        public void MoveRight() { _offset.X += SmallStep; }
        public void MoveUp() { _offset.Y -= SmallStep; }
        public void MoveDown() { _offset.Y += SmallStep; }

        public void RotateCWSmall() { Rotate(SmallAngle); }
        public void RotateCWLarge() { Rotate(LargeAngle); }
        public void RotateCCWSmall() { Rotate(-SmallAngle); }
        public void RotateCCWLarge() { Rotate(-LargeAngle); }

        private void Rotate(int degrees)
        {
            _angle = ((_angle + degrees) % 360 + 360) % 360;
        }

        /// <summary>Writes the photo as it was taken in, as PNG.</summary>
        public bool SavePhoto(string fileName)
        {
            if (_photo == null)
                return false;
            try
            {
                PageImages.WritePng(_photo, fileName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Writes the photo as placed (scaled, moved, turned) on a canvas of its own size, as PNG.</summary>
        public bool SaveResult(string fileName)
        {
            if (_photo == null)
                return false;
            try
            {
                int width = _photo.PixelWidth, height = _photo.PixelHeight;
                DrawingVisual visual = new DrawingVisual();
                using (DrawingContext dc = visual.RenderOpen())
                {
                    dc.DrawRectangle(Brushes.White, null, new Rect(0, 0, width, height));
                    dc.PushTransform(new TranslateTransform(_offset.X * width, _offset.Y * height));
                    dc.PushTransform(new RotateTransform(_angle, width / 2.0, height / 2.0));
                    dc.PushTransform(new ScaleTransform(_scale, _scale, width / 2.0, height / 2.0));
                    dc.DrawImage(_photo, new Rect(0, 0, width, height));
                    dc.Pop();
                    dc.Pop();
                    dc.Pop();
                }
                RenderTargetBitmap result = new RenderTargetBitmap(width, height, PageImages.Dpi, PageImages.Dpi, PixelFormats.Pbgra32);
                result.Render(visual);
                PageImages.WritePng(result, fileName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
