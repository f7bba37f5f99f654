using System;
using Telranix.PhotoEffectLibrary.WPFEffects;

namespace Telranix.PhotoEffectLibrary.ShaderEffects
{
    /// <summary>
    /// Grey relief: middle grey plus Amount times the brightness difference between the pixels
    /// Width pixels down-right and up-left of it. Alpha stays.
    /// </summary>
    public class Emboss : EffectBase
    {
        public double Amount { get; set; }
        public double Width { get; set; }

        public Emboss()
        {
            Amount = 1.0;
            Width = 2.0;
        }

        internal override PixelImage Process(PixelImage source)
        {
            PixelImage result = source.Copy();
            int offset = Math.Max(1, (int)Math.Round(Width));
            byte[] d = source.Data;
            for (int y = 0; y < source.Height; y++)
            {
                for (int x = 0; x < source.Width; x++)
                {
                    int ahead = source.Index(Math.Min(source.Width - 1, x + offset), Math.Min(source.Height - 1, y + offset));
                    int behind = source.Index(Math.Max(0, x - offset), Math.Max(0, y - offset));
                    double difference = PixelImage.Luminance(d[ahead], d[ahead + 1], d[ahead + 2])
                                        - PixelImage.Luminance(d[behind], d[behind + 1], d[behind + 2]);
                    byte gray = PixelImage.Clamp(128.0 + Amount * difference);
                    int o = result.Index(x, y);
                    result.Data[o] = result.Data[o + 1] = result.Data[o + 2] = gray;
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Unsharp mask: each pixel moves away from its Gaussian blur over Width pixels by Amount
    /// times the difference.
    /// </summary>
    public class Sharpen : EffectBase
    {
        public double Amount { get; set; }
        public double Width { get; set; }

        public Sharpen()
        {
            Amount = 1.0;
            Width = 2.0;
        }

        internal override PixelImage Process(PixelImage source)
        {
            int radius = Math.Max(1, (int)Math.Round(Width));
            double[] planes = Convolution.ToPremultiplied(source);
            double[] blurred = Convolution.Separable(planes, source.Width, source.Height, Convolution.GaussianKernel(radius));
            for (int i = 0; i < planes.Length; i++)
            {
                if (i % 4 != 3)
                {
                    planes[i] += Amount * (planes[i] - blurred[i]);
                }
            }
            PixelImage result = Convolution.FromPremultiplied(source, planes);
            return result;
        }
    }
}
