using System;
using System.Windows.Media;

namespace Telranix.PhotoEffectUILib.Controls
{
    /// <summary>
    /// One colour with alpha, readable and writable as scRGB (ScA, ScR, ScG, ScB), CMYK, HLS and
    /// HSB; every component is 0..1. The hue is kept apart so that it survives a grey (saturation
    /// 0) on the way, as when a slider gradient runs from grey to full colour.
    /// </summary>
    public class ColorModel
    {
        private Color _color;
        private float _hue;

        public ColorModel()
            : this(Colors.Black)
        {
        }

        public ColorModel(Color color)
        {
            _color = color;
            _hue = ToHsb(Rgb).Hue;
        }

        public ColorModel(ColorModel other)
        {
            _color = other._color;
            _hue = other._hue;
        }

        public Color Color
        {
            get { return _color; }
        }

        public float ScA
        {
            get { return _color.ScA; }
            set { _color.ScA = Clamp(value); }
        }

        public float ScR
        {
            get { return _color.ScR; }
            set { _color.ScR = Clamp(value); KeepHue(); }
        }

        public float ScG
        {
            get { return _color.ScG; }
            set { _color.ScG = Clamp(value); KeepHue(); }
        }

        public float ScB
        {
            get { return _color.ScB; }
            set { _color.ScB = Clamp(value); KeepHue(); }
        }

        /// <summary>The hue shared by HSB and HLS, 0..1 round the colour wheel from red.</summary>
        public float Hue
        {
            get { return _hue; }
            set
            {
                HsbColor hsb = ToHsb(Rgb);
                _hue = Clamp(value);
                hsb.Hue = _hue;
                Rgb = FromHsb(hsb);
            }
        }

        public float HsbS
        {
            get { return ToHsb(Rgb).Saturation; }
            set { HsbColor hsb = ToHsb(Rgb); hsb.Hue = _hue; hsb.Saturation = Clamp(value); Rgb = FromHsb(hsb); }
        }

        public float HsbB
        {
            get { return ToHsb(Rgb).Brightness; }
            set { HsbColor hsb = ToHsb(Rgb); hsb.Hue = _hue; hsb.Brightness = Clamp(value); Rgb = FromHsb(hsb); }
        }

        public float HlsS
        {
            get { return ToHls(Rgb).Saturation; }
            set { HlsColor hls = ToHls(Rgb); hls.Hue = _hue; hls.Saturation = Clamp(value); Rgb = FromHls(hls); }
        }

        public float HlsL
        {
            get { return ToHls(Rgb).Lightness; }
            set { HlsColor hls = ToHls(Rgb); hls.Hue = _hue; hls.Lightness = Clamp(value); Rgb = FromHls(hls); }
        }

        public float Cyan
        {
            get { return ToCmyk(Rgb).Cyan; }
            set { CmykColor cmyk = ToCmyk(Rgb); cmyk.Cyan = Clamp(value); SetCmyk(cmyk); }
        }

        public float Magenta
        {
            get { return ToCmyk(Rgb).Magenta; }
            set { CmykColor cmyk = ToCmyk(Rgb); cmyk.Magenta = Clamp(value); SetCmyk(cmyk); }
        }

        public float Yellow
        {
            get { return ToCmyk(Rgb).Yellow; }
            set { CmykColor cmyk = ToCmyk(Rgb); cmyk.Yellow = Clamp(value); SetCmyk(cmyk); }
        }

        public float Black
        {
            get { return ToCmyk(Rgb).Black; }
            set { CmykColor cmyk = ToCmyk(Rgb); cmyk.Black = Clamp(value); SetCmyk(cmyk); }
        }

        /// <summary>The colour as sRGB components 0..1 (alpha is left as it is).</summary>
        private RgbColor Rgb
        {
            get { return new RgbColor(_color.R / 255f, _color.G / 255f, _color.B / 255f); }
            set
            {
                _color = Color.FromArgb(_color.A, ToByte(value.Red), ToByte(value.Green), ToByte(value.Blue));
            }
        }

        private void SetCmyk(CmykColor cmyk)
        {
            Rgb = new RgbColor((1 - cmyk.Cyan) * (1 - cmyk.Black),
                               (1 - cmyk.Magenta) * (1 - cmyk.Black),
                               (1 - cmyk.Yellow) * (1 - cmyk.Black));
            KeepHue();
        }

        /// <summary>Takes the hue from the colour unless the colour is grey and has none.</summary>
        private void KeepHue()
        {
            HsbColor hsb = ToHsb(Rgb);
            if (hsb.Saturation > 0 && hsb.Brightness > 0)
            {
                _hue = hsb.Hue;
            }
        }

        private static float Clamp(float value)
        {
            return Math.Max(0f, Math.Min(1f, value));
        }

        private static byte ToByte(float value)
        {
            return (byte)Math.Round(Clamp(value) * 255f);
        }

        private static CmykColor ToCmyk(RgbColor rgb)
        {
            float black = 1 - Math.Max(rgb.Red, Math.Max(rgb.Green, rgb.Blue));
            if (black >= 1f)
            {
                return new CmykColor(0, 0, 0, 1);
            }
            return new CmykColor((1 - rgb.Red - black) / (1 - black),
                                 (1 - rgb.Green - black) / (1 - black),
                                 (1 - rgb.Blue - black) / (1 - black),
                                 black);
        }

        private static float HueOf(RgbColor rgb, float max, float delta)
        {
            if (delta <= 0f)
            {
                return 0f;
            }
            float hue;
            if (max == rgb.Red)
            {
                hue = (rgb.Green - rgb.Blue) / delta;
            }
            else if (max == rgb.Green)
            {
                hue = 2f + (rgb.Blue - rgb.Red) / delta;
            }
            else
            {
                hue = 4f + (rgb.Red - rgb.Green) / delta;
            }
            hue /= 6f;
            return hue < 0f ? hue + 1f : hue;
        }

        private static HsbColor ToHsb(RgbColor rgb)
        {
            float max = Math.Max(rgb.Red, Math.Max(rgb.Green, rgb.Blue));
            float min = Math.Min(rgb.Red, Math.Min(rgb.Green, rgb.Blue));
            float delta = max - min;
            return new HsbColor(HueOf(rgb, max, delta), max > 0f ? delta / max : 0f, max);
        }

        private static HlsColor ToHls(RgbColor rgb)
        {
            float max = Math.Max(rgb.Red, Math.Max(rgb.Green, rgb.Blue));
            float min = Math.Min(rgb.Red, Math.Min(rgb.Green, rgb.Blue));
            float delta = max - min;
            float lightness = (max + min) / 2f;
            float saturation = delta <= 0f ? 0f : delta / (1f - Math.Abs(2f * lightness - 1f));
            return new HlsColor(HueOf(rgb, max, delta), lightness, Clamp(saturation));
        }

        /// <summary>The colour of the hue at full saturation and brightness.</summary>
        private static RgbColor PureHue(float hue)
        {
            float h = (hue >= 1f ? 0f : hue) * 6f;
            float x = 1f - Math.Abs(h % 2f - 1f);
            switch ((int)h)
            {
                case 0: return new RgbColor(1, x, 0);
                case 1: return new RgbColor(x, 1, 0);
                case 2: return new RgbColor(0, 1, x);
                case 3: return new RgbColor(0, x, 1);
                case 4: return new RgbColor(x, 0, 1);
                default: return new RgbColor(1, 0, x);
            }
        }

        private static RgbColor FromHsb(HsbColor hsb)
        {
            RgbColor pure = PureHue(hsb.Hue);
            float chroma = hsb.Brightness * hsb.Saturation;
            float min = hsb.Brightness - chroma;
            return new RgbColor(min + pure.Red * chroma, min + pure.Green * chroma, min + pure.Blue * chroma);
        }

        private static RgbColor FromHls(HlsColor hls)
        {
            RgbColor pure = PureHue(hls.Hue);
            float chroma = (1f - Math.Abs(2f * hls.Lightness - 1f)) * hls.Saturation;
            float min = hls.Lightness - chroma / 2f;
            return new RgbColor(min + pure.Red * chroma, min + pure.Green * chroma, min + pure.Blue * chroma);
        }
    }
}
