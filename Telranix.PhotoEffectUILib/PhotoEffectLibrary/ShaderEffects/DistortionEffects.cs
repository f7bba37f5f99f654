using System;
using System.Windows;
using Telranix.PhotoEffectLibrary.WPFEffects;

namespace Telranix.PhotoEffectLibrary.ShaderEffects
{
    /// <summary>
    /// Swirls the picture around its centre in rings: Bands rings that turn alternately one way
    /// and the other, by up to Strength / 2 radians at the centre, fading out at half the width.
    /// AspectRatio stretches the rings vertically.
    /// </summary>
    public class BandedSwirlEffect : SamplingEffectBase
    {
        public double Bands { get; set; }
        public double AspectRatio { get; set; }
        public double Strength { get; set; }

        public BandedSwirlEffect()
        {
            Bands = 6.0;
            AspectRatio = 1.0;
            Strength = 1.0;
        }

        internal override void ShadePixel(PixelImage source, double u, double v, double[] bgra)
        {
            double aspect = AspectRatio > 0.0 ? AspectRatio : 1.0;
            double dx = u - 0.5;
            double dy = (v - 0.5) / aspect;
            double distance = Math.Sqrt(dx * dx + dy * dy);
            if (distance < 0.5)
            {
                int band = (int)Math.Floor(distance * 2.0 * Math.Max(1.0, Bands));
                double angle = (band % 2 == 0 ? 1.0 : -1.0) * Strength * (0.5 - distance);
                double cos = Math.Cos(angle);
                double sin = Math.Sin(angle);
                double rx = dx * cos - dy * sin;
                double ry = dx * sin + dy * cos;
                dx = rx;
                dy = ry;
            }
            source.SampleUV(dx + 0.5, dy * aspect + 0.5, bgra);
        }
    }

    /// <summary>
    /// A distortion around Center (texture coordinates): each pixel takes the colour found along
    /// the same line from the centre, at its distance times ScaleAt(distance). AspectRatio
    /// stretches the distances vertically.
    /// </summary>
    public abstract class CentredDistortionBase : SamplingEffectBase
    {
        public Point Center { get; set; }
        public double AspectRatio { get; set; }

        protected CentredDistortionBase()
        {
            Center = new Point(0.5, 0.5);
            AspectRatio = 1.0;
        }

        protected abstract double ScaleAt(double distance);

        internal override void ShadePixel(PixelImage source, double u, double v, double[] bgra)
        {
            double aspect = AspectRatio > 0.0 ? AspectRatio : 1.0;
            double dx = u - Center.X;
            double dy = (v - Center.Y) / aspect;
            double scale = ScaleAt(Math.Sqrt(dx * dx + dy * dy));
            source.SampleUV(Center.X + dx * scale, Center.Y + dy * scale * aspect, bgra);
        }
    }

    /// <summary>
    /// Pinches the picture towards Center within Radius (share of the width); a negative Strength
    /// bulges it instead.
    /// </summary>
    public class PinchEffect : CentredDistortionBase
    {
        public double Radius { get; set; }
        public double Strength { get; set; }

        public PinchEffect()
        {
            Radius = 0.25;
            Strength = 0.5;
        }

        protected override double ScaleAt(double distance)
        {
            if (Radius <= 0.0 || distance >= Radius)
            {
                return 1.0;
            }
            double t = 1.0 - distance / Radius;
            return Math.Max(0.0, 1.0 + Strength * t * t);
        }
    }

    /// <summary>
    /// Concentric waves around Center: Amplitude (share of the width), Frequency and Phase of the
    /// wave, fading out one width away.
    /// </summary>
    public class Ripple : CentredDistortionBase
    {
        public double Amplitude { get; set; }
        public double Phase { get; set; }
        public double Frequency { get; set; }

        public Ripple()
        {
            Amplitude = 0.02;
            Frequency = 40.0;
        }

        protected override double ScaleAt(double distance)
        {
            if (distance <= 0.0)
            {
                return 1.0;
            }
            double falloff = Math.Max(0.0, 1.0 - distance);
            return (distance + Amplitude * Math.Sin(Frequency * distance + Phase) * falloff * falloff) / distance;
        }
    }

    /// <summary>
    /// Radial blur out of the picture's centre: each pixel averages 16 samples along the line to
    /// the centre, spread over BlurAmount (0..1) of that distance.
    /// </summary>
    public class ZoomBlurEffect : SamplingEffectBase
    {
        private const int Samples = 16;

        public double BlurAmount { get; set; }

        public ZoomBlurEffect()
        {
            BlurAmount = 0.1;
        }

        internal override void ShadePixel(PixelImage source, double u, double v, double[] bgra)
        {
            double[] sample = new double[4];
            double b = 0, g = 0, r = 0, a = 0;
            for (int i = 0; i < Samples; i++)
            {
                double scale = 1.0 - BlurAmount * i / (Samples - 1);
                source.SampleUV(0.5 + (u - 0.5) * scale, 0.5 + (v - 0.5) * scale, sample);
                b += sample[0] * sample[3];
                g += sample[1] * sample[3];
                r += sample[2] * sample[3];
                a += sample[3];
            }
            bgra[0] = b;
            bgra[1] = g;
            bgra[2] = r;
            bgra[3] = a;
            PixelImage.Unpremultiply(bgra);
            bgra[3] = a / Samples;
        }
    }

    /// <summary>
    /// Cuts the picture into HorizontalPixelCounts by VerticalPixelCounts blocks, each filled with
    /// the colour at its middle; BrickOffset (0..1) shifts every other row by up to half a block,
    /// as bricks in a wall.
    /// </summary>
    public class PixelateEffect : SamplingEffectBase
    {
        public double BrickOffset { get; set; }
        public double HorizontalPixelCounts { get; set; }
        public double VerticalPixelCounts { get; set; }

        public PixelateEffect()
        {
            HorizontalPixelCounts = 80.0;
            VerticalPixelCounts = 60.0;
        }

        internal override void ShadePixel(PixelImage source, double u, double v, double[] bgra)
        {
            double brickWidth = 1.0 / Math.Max(1.0, HorizontalPixelCounts);
            double brickHeight = 1.0 / Math.Max(1.0, VerticalPixelCounts);
            double row = Math.Floor(v / brickHeight);
            double shift = row % 2.0 >= 1.0 ? BrickOffset * brickWidth / 2.0 : 0.0;
            double column = Math.Floor((u + shift) / brickWidth);
            source.SampleUV((column + 0.5) * brickWidth - shift, (row + 0.5) * brickHeight, bgra);
        }
    }
}
