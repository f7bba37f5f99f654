using System;

namespace Telranix.PhotoEffectLibrary.WPFEffects
{
    /// <summary>Each colour channel becomes 255 minus itself; alpha stays.</summary>
    public class InvertColor : PixelEffectBase
    {
        protected override void ProcessPixel(int x, int y, double[] bgra)
        {
            bgra[0] = 255 - bgra[0];
            bgra[1] = 255 - bgra[1];
            bgra[2] = 255 - bgra[2];
        }
    }

    /// <summary>Each pixel becomes the grey of its luminance.</summary>
    public class GrayScale : PixelEffectBase
    {
        protected override void ProcessPixel(int x, int y, double[] bgra)
        {
            double gray = PixelImage.Luminance(bgra[0], bgra[1], bgra[2]);
            bgra[0] = bgra[1] = bgra[2] = gray;
        }
    }

    /// <summary>The classic sepia tone matrix.</summary>
    public class Sepia : PixelEffectBase
    {
        protected override void ProcessPixel(int x, int y, double[] bgra)
        {
            double b = bgra[0], g = bgra[1], r = bgra[2];
            bgra[2] = 0.393 * r + 0.769 * g + 0.189 * b;
            bgra[1] = 0.349 * r + 0.686 * g + 0.168 * b;
            bgra[0] = 0.272 * r + 0.534 * g + 0.131 * b;
        }
    }

    /// <summary>
    /// Shifts each channel by its value, in percent of the full range (-100..100).
    /// </summary>
    public class ColorBalance : PixelEffectBase
    {
        public double Blue { get; set; }
        public double Green { get; set; }
        public double Red { get; set; }

        public ColorBalance(double blue, double green, double red)
        {
            Blue = blue;
            Green = green;
            Red = red;
        }

        protected override void ProcessPixel(int x, int y, double[] bgra)
        {
            bgra[0] += Blue * 2.55;
            bgra[1] += Green * 2.55;
            bgra[2] += Red * 2.55;
        }
    }

    /// <summary>
    /// Lowers (IsToTransparent) or raises every pixel's alpha by AlphaChange, clamped to 0..255.
    /// </summary>
    public class TransparencyEffect : PixelEffectBase
    {
        public byte AlphaChange { get; set; }
        public bool IsToTransparent { get; set; }

        protected override void ProcessPixel(int x, int y, double[] bgra)
        {
            bgra[3] += IsToTransparent ? -AlphaChange : AlphaChange;
        }
    }

    /// <summary>
    /// Random noise: Intensity (0..100) sets its strength, Saturation (0..400) how coloured it
    /// is, Coverage (0..100) the share of pixels that get any.
    /// </summary>
    public class AddNoise : PixelEffectBase
    {
        public int Intensity { get; set; }
        public int Saturation { get; set; }
        public double Coverage { get; set; }

        private Random _random;

        public AddNoise()
        {
            Intensity = 64;
            Saturation = 100;
            Coverage = 100;
        }

        internal override PixelImage Process(PixelImage source)
        {
            // A fixed seed gives the same noise on each preview of the same settings.
            _random = new Random(1);
            return base.Process(source);
        }

        protected override void ProcessPixel(int x, int y, double[] bgra)
        {
            if (_random.NextDouble() * 100.0 >= Coverage)
            {
                return;
            }
            double strength = Intensity * 0.64;
            double gray = Gaussian() * strength;
            double colour = Saturation / 100.0;
            bgra[0] += gray + Gaussian() * strength * colour * 0.5;
            bgra[1] += gray + Gaussian() * strength * colour * 0.5;
            bgra[2] += gray + Gaussian() * strength * colour * 0.5;
        }

        private double Gaussian()
        {
            double u1 = 1.0 - _random.NextDouble();
            double u2 = _random.NextDouble();
            return Math.Sqrt(-2.0 * Math.Log(u1)) * Math.Cos(2.0 * Math.PI * u2);
        }
    }
}
