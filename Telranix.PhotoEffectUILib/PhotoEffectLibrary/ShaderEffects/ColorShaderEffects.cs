using System;
using System.Windows.Media;
using Telranix.PhotoEffectLibrary.WPFEffects;

namespace Telranix.PhotoEffectLibrary.ShaderEffects
{
    /// <summary>
    /// Keeps what is brighter than Threshold (0..1): each channel becomes
    /// (c - Threshold) / (1 - Threshold), so everything at or below it turns black.
    /// </summary>
    public class BrightExtractEffect : PixelEffectBase
    {
        public double Threshold { get; set; }

        public BrightExtractEffect()
        {
            Threshold = 0.5;
        }

        protected override void ProcessPixel(int x, int y, double[] bgra)
        {
            double threshold = Math.Min(Threshold, 0.999);
            for (int c = 0; c < 3; c++)
            {
                bgra[c] = (bgra[c] / 255.0 - threshold) / (1.0 - threshold) * 255.0;
            }
        }
    }

    /// <summary>
    /// Contrast (0..2, 1 leaves it) scales each channel around the middle grey, then Brightness
    /// (-1..1) is added.
    /// </summary>
    public class ContrastAdjustEffect : PixelEffectBase
    {
        public double Brightness { get; set; }
        public double Contrast { get; set; }

        public ContrastAdjustEffect()
        {
            Contrast = 1.0;
        }

        protected override void ProcessPixel(int x, int y, double[] bgra)
        {
            for (int c = 0; c < 3; c++)
            {
                bgra[c] = ((bgra[c] / 255.0 - 0.5) * Math.Max(Contrast, 0.0) + 0.5 + Brightness) * 255.0;
            }
        }
    }

    /// <summary>
    /// Pixels whose every channel lies within Tolerance (0..1 of the full range) of Color become
    /// transparent.
    /// </summary>
    public class ColorKeyAlphaEffect : PixelEffectBase
    {
        public Color Color { get; set; }
        public double Tolerance { get; set; }

        public ColorKeyAlphaEffect()
        {
            Color = Colors.Green;
            Tolerance = 0.3;
        }

        protected override void ProcessPixel(int x, int y, double[] bgra)
        {
            double limit = Tolerance * 255.0;
            if (Math.Abs(bgra[0] - Color.B) <= limit
                && Math.Abs(bgra[1] - Color.G) <= limit
                && Math.Abs(bgra[2] - Color.R) <= limit)
            {
                bgra[3] = 0.0;
            }
        }
    }

    /// <summary>
    /// Desaturation (0..1) mixes each pixel towards its grey; Toned (0..1) then mixes that towards
    /// the tone its grey takes between DarkColor and LightColor.
    /// </summary>
    public class ColorToneEffect : PixelEffectBase
    {
        public Color LightColor { get; set; }
        public Color DarkColor { get; set; }
        public double Toned { get; set; }
        public double Desaturation { get; set; }

        public ColorToneEffect()
        {
            LightColor = Color.FromRgb(0xFF, 0xE5, 0x80);
            DarkColor = Color.FromRgb(0x33, 0x80, 0x00);
            Toned = 1.0;
            Desaturation = 0.5;
        }

        protected override void ProcessPixel(int x, int y, double[] bgra)
        {
            double gray = PixelImage.Luminance(bgra[0], bgra[1], bgra[2]) / 255.0;
            double[] dark = { DarkColor.B, DarkColor.G, DarkColor.R };
            double[] light = { LightColor.B, LightColor.G, LightColor.R };
            for (int c = 0; c < 3; c++)
            {
                double muted = bgra[c] + (gray * 255.0 - bgra[c]) * Desaturation;
                double tone = dark[c] + (light[c] - dark[c]) * gray;
                bgra[c] = muted + (tone - muted) * Toned;
            }
        }
    }

    /// <summary>Posterizes each channel to Levels (at least 2) even steps.</summary>
    public class ToonShaderEffect : PixelEffectBase
    {
        public double Levels { get; set; }

        public ToonShaderEffect()
        {
            Levels = 5.0;
        }

        protected override void ProcessPixel(int x, int y, double[] bgra)
        {
            int levels = Math.Max(2, (int)Math.Round(Levels));
            for (int c = 0; c < 3; c++)
            {
                double step = Math.Min(levels - 1, Math.Floor(bgra[c] / 256.0 * levels));
                bgra[c] = step * 255.0 / (levels - 1);
            }
        }
    }
}
