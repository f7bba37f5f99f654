using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Telranix.PhotoEffectLibrary.WPFEffects
{
    /// <summary>Mirrors the image left to right (IsHorizontal) or top to bottom.</summary>
    public class Flip : EffectBase
    {
        public bool IsHorizontal { get; set; }

        public Flip()
            : this(true)
        {
        }

        public Flip(bool isHorizontal)
        {
            IsHorizontal = isHorizontal;
        }

        internal override PixelImage Process(PixelImage source)
        {
            PixelImage result = source.Blank(source.Width, source.Height);
            for (int y = 0; y < source.Height; y++)
            {
                for (int x = 0; x < source.Width; x++)
                {
                    int from = IsHorizontal
                        ? source.Index(source.Width - 1 - x, y)
                        : source.Index(x, source.Height - 1 - y);
                    Buffer.BlockCopy(source.Data, from, result.Data, result.Index(x, y), 4);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Turns the image by Angle degrees, counter-clockwise for positive angles. The result is
    /// large enough for the whole turned image; corners it doesn't cover are transparent.
    /// </summary>
    public class Rotate : EffectBase
    {
        public double Angle { get; set; }

        internal override PixelImage Process(PixelImage source)
        {
            double radians = Angle * Math.PI / 180.0;
            double cos = Math.Round(Math.Cos(radians), 12);
            double sin = Math.Round(Math.Sin(radians), 12);
            int width = (int)Math.Ceiling(Math.Abs(source.Width * cos) + Math.Abs(source.Height * sin) - 1e-9);
            int height = (int)Math.Ceiling(Math.Abs(source.Width * sin) + Math.Abs(source.Height * cos) - 1e-9);
            PixelImage result = source.Blank(width, height);
            if (Math.Abs(cos) < 1e-9)
            {
                // Quarter turns swap the DPI of the two axes along with the sizes.
                result.DpiX = source.DpiY;
                result.DpiY = source.DpiX;
            }
            double[] bgra = new double[4];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // Back from the output pixel to the source pixel (y grows downwards).
                    double dx = x + 0.5 - width / 2.0;
                    double dy = y + 0.5 - height / 2.0;
                    double sx = cos * dx - sin * dy + source.Width / 2.0 - 0.5;
                    double sy = sin * dx + cos * dy + source.Height / 2.0 - 0.5;
                    source.Sample(sx, sy, bgra, true);
                    result.Set(x, y, bgra);
                }
            }
            return result;
        }
    }

    /// <summary>Scales the image to NewSize pixels, averaging the source under each pixel.</summary>
    public class Resize : EffectBase
    {
        public Size NewSize { get; set; }

        internal override PixelImage Process(PixelImage source)
        {
            if (NewSize.IsEmpty || NewSize.Width < 1 || NewSize.Height < 1)
            {
                return source;
            }
            int width = (int)Math.Round(NewSize.Width);
            int height = (int)Math.Round(NewSize.Height);
            PixelImage result = source.Blank(width, height);
            double scaleX = (double)source.Width / width;
            double scaleY = (double)source.Height / height;
            // Shrinking takes several samples per output pixel so no source pixel is skipped.
            int samplesX = Math.Max(1, (int)Math.Ceiling(scaleX));
            int samplesY = Math.Max(1, (int)Math.Ceiling(scaleY));
            double[] bgra = new double[4];
            double[] sum = new double[4];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    sum[0] = sum[1] = sum[2] = sum[3] = 0.0;
                    for (int j = 0; j < samplesY; j++)
                    {
                        double sy = (y + (j + 0.5) / samplesY) * scaleY - 0.5;
                        for (int i = 0; i < samplesX; i++)
                        {
                            double sx = (x + (i + 0.5) / samplesX) * scaleX - 0.5;
                            source.Sample(sx, sy, bgra);
                            sum[0] += bgra[0] * bgra[3];
                            sum[1] += bgra[1] * bgra[3];
                            sum[2] += bgra[2] * bgra[3];
                            sum[3] += bgra[3];
                        }
                    }
                    PixelImage.Unpremultiply(sum);
                    sum[3] /= samplesX * samplesY;
                    result.Set(x, y, sum);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Cuts the image to the bounds of CropRegion (in image pixels). For any shape but a
    /// rectangle, the pixels outside the shape become transparent.
    /// </summary>
    public class Crop : EffectBase
    {
        public PathGeometry CropRegion { get; set; }
        public CropType ImageCropType { get; set; }

        internal override PixelImage Process(PixelImage source)
        {
            if (CropRegion == null || CropRegion.IsEmpty())
            {
                return source;
            }
            Rect bounds = Rect.Intersect(CropRegion.Bounds, new Rect(0, 0, source.Width, source.Height));
            if (bounds.IsEmpty || bounds.Width < 1 || bounds.Height < 1)
            {
                return source;
            }
            int left = (int)Math.Floor(bounds.Left);
            int top = (int)Math.Floor(bounds.Top);
            int width = Math.Min(source.Width, (int)Math.Ceiling(bounds.Right)) - left;
            int height = Math.Min(source.Height, (int)Math.Ceiling(bounds.Bottom)) - top;
            PixelImage result = source.Blank(width, height);
            for (int y = 0; y < height; y++)
            {
                Buffer.BlockCopy(source.Data, source.Index(left, top + y), result.Data, result.Index(0, y), width * 4);
            }
            if (ImageCropType != CropType.Rect)
            {
                byte[] mask = RenderMask(width, height, left, top);
                for (int i = 0; i < width * height; i++)
                {
                    result.Data[i * 4 + 3] = (byte)(result.Data[i * 4 + 3] * mask[i * 4 + 3] / 255);
                }
            }
            return result;
        }

        /// <summary>Rasterizes the region (moved to the cut-out's origin) into Pbgra32 coverage.</summary>
        private byte[] RenderMask(int width, int height, int left, int top)
        {
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext context = visual.RenderOpen())
            {
                context.PushTransform(new TranslateTransform(-left, -top));
                context.DrawGeometry(Brushes.White, null, CropRegion);
                context.Pop();
            }
            RenderTargetBitmap target = new RenderTargetBitmap(width, height, 96.0, 96.0, PixelFormats.Pbgra32);
            target.Render(visual);
            byte[] mask = new byte[width * height * 4];
            target.CopyPixels(mask, width * 4, 0);
            return mask;
        }
    }

    /// <summary>
    /// Fades the alpha towards the image edges: BorderScale (0..1) is the width of the faded band
    /// as a share of half the shorter side, FadeScale (0.1..5) the curve of the fade.
    /// </summary>
    public class SoftEdge : PixelEffectBase
    {
        public double BorderScale { get; set; }
        public double FadeScale { get; set; }

        private double _border;
        private int _width;
        private int _height;

        public SoftEdge()
        {
            BorderScale = 0.2;
            FadeScale = 1.0;
        }

        internal override PixelImage Process(PixelImage source)
        {
            _width = source.Width;
            _height = source.Height;
            _border = Math.Max(0.0, BorderScale) * Math.Min(_width, _height) / 2.0;
            return base.Process(source);
        }

        protected override void ProcessPixel(int x, int y, double[] bgra)
        {
            if (_border <= 0.0)
            {
                return;
            }
            double distance = Math.Min(Math.Min(x + 0.5, _width - x - 0.5), Math.Min(y + 0.5, _height - y - 0.5));
            if (distance < _border)
            {
                bgra[3] *= Math.Pow(distance / _border, Math.Max(0.1, FadeScale));
            }
        }
    }
}
