using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Telranix.PhotoEffectLibrary.WPFEffects
{
    /// <summary>
    /// The working form of every effect: the bitmap's pixels as straight-alpha BGRA bytes,
    /// rows of Width * 4 bytes.
    /// </summary>
    internal sealed class PixelImage
    {
        public readonly int Width;
        public readonly int Height;
        public readonly byte[] Data;
        public double DpiX = 96.0;
        public double DpiY = 96.0;

        public PixelImage(int width, int height)
        {
            Width = Math.Max(1, width);
            Height = Math.Max(1, height);
            Data = new byte[Width * Height * 4];
        }

        public static PixelImage FromBitmap(BitmapSource source)
        {
            BitmapSource bgra = source.Format == PixelFormats.Bgra32
                ? source
                : new FormatConvertedBitmap(source, PixelFormats.Bgra32, null, 0);
            PixelImage image = new PixelImage(bgra.PixelWidth, bgra.PixelHeight);
            bgra.CopyPixels(image.Data, image.Width * 4, 0);
            image.DpiX = source.DpiX > 0 ? source.DpiX : 96.0;
            image.DpiY = source.DpiY > 0 ? source.DpiY : 96.0;
            return image;
        }

        /// <summary>A blank (transparent) image of the given size with this image's DPI.</summary>
        public PixelImage Blank(int width, int height)
        {
            PixelImage image = new PixelImage(width, height);
            image.DpiX = DpiX;
            image.DpiY = DpiY;
            return image;
        }

        public PixelImage Copy()
        {
            PixelImage image = Blank(Width, Height);
            Buffer.BlockCopy(Data, 0, image.Data, 0, Data.Length);
            return image;
        }

        public BitmapSource ToBitmap()
        {
            BitmapSource bitmap = BitmapSource.Create(Width, Height, DpiX, DpiY, PixelFormats.Bgra32, null, Data, Width * 4);
            bitmap.Freeze();
            return bitmap;
        }

        public int Index(int x, int y)
        {
            return (y * Width + x) * 4;
        }

        public static byte Clamp(double value)
        {
            if (value <= 0.0)
            {
                return 0;
            }
            if (value >= 255.0)
            {
                return 255;
            }
            return (byte)(value + 0.5);
        }

        public static double Luminance(double b, double g, double r)
        {
            return 0.114 * b + 0.587 * g + 0.299 * r;
        }

        /// <summary>
        /// Bilinear sample at pixel coordinates (pixel centres at whole numbers), weighted by
        /// alpha. Outside the image the edge pixels are repeated, or, with transparentOutside,
        /// nothing is sampled. Writes b, g, r, a into bgra.
        /// </summary>
        public void Sample(double x, double y, double[] bgra, bool transparentOutside = false)
        {
            bgra[0] = bgra[1] = bgra[2] = bgra[3] = 0.0;
            if (transparentOutside && (x < -0.5 || y < -0.5 || x > Width - 0.5 || y > Height - 0.5))
            {
                return;
            }
            x = Math.Max(0.0, Math.Min(Width - 1, x));
            y = Math.Max(0.0, Math.Min(Height - 1, y));
            int x0 = (int)x;
            int y0 = (int)y;
            int x1 = Math.Min(x0 + 1, Width - 1);
            int y1 = Math.Min(y0 + 1, Height - 1);
            double fx = x - x0;
            double fy = y - y0;
            Accumulate(x0, y0, (1 - fx) * (1 - fy), bgra);
            Accumulate(x1, y0, fx * (1 - fy), bgra);
            Accumulate(x0, y1, (1 - fx) * fy, bgra);
            Accumulate(x1, y1, fx * fy, bgra);
            Unpremultiply(bgra);
        }

        /// <summary>Sample at texture coordinates 0..1 across the image, as a pixel shader does.</summary>
        public void SampleUV(double u, double v, double[] bgra)
        {
            Sample(u * Width - 0.5, v * Height - 0.5, bgra);
        }

        /// <summary>Adds the pixel, premultiplied by its alpha, with the weight.</summary>
        public void Accumulate(int x, int y, double weight, double[] bgra)
        {
            int i = Index(x, y);
            double wa = weight * Data[i + 3];
            bgra[0] += Data[i] * wa;
            bgra[1] += Data[i + 1] * wa;
            bgra[2] += Data[i + 2] * wa;
            bgra[3] += wa;
        }

        /// <summary>Turns accumulated premultiplied sums back into colour and alpha.</summary>
        public static void Unpremultiply(double[] bgra)
        {
            if (bgra[3] > 0.0)
            {
                bgra[0] /= bgra[3];
                bgra[1] /= bgra[3];
                bgra[2] /= bgra[3];
            }
        }

        public void Set(int x, int y, double[] bgra)
        {
            int i = Index(x, y);
            Data[i] = Clamp(bgra[0]);
            Data[i + 1] = Clamp(bgra[1]);
            Data[i + 2] = Clamp(bgra[2]);
            Data[i + 3] = Clamp(bgra[3]);
        }
    }
}
