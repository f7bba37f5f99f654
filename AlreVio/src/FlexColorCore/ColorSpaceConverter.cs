/*
 * Converts between HSL and RGB with every channel as a double in 0..1, and between WPF Color bytes
 * and that normalized range. Every public method returns true and delivers its results through out
 * parameters. Float comparisons go through DoubleEqual with a 0.001 tolerance.
 */
using System;
using System.Linq;
using System.Windows.Media;

namespace FlexColorCore
{
    public static class ColorSpaceConverter
    {
        /// <summary>
        /// Saturation near 0 gives gray. Example: h=0, s=1, l=0.5 gives t1=1 and t2=0. Red is
        /// HueToRGB at t=1/3, which is 1. Green at t=0 is 0. Blue at t=-1/3 wraps to 2/3, which is
        /// 0. The result is pure red.
        /// </summary>
        public static bool HSL2RGB(double hue, double saturation, double lightness, out double red, out double green, out double blue)
        {
            if (DoubleEqual(saturation, 0))
            {
                red = lightness;
                green = lightness;
                blue = lightness;
            }
            else
            {
                double t1 = lightness < 0.5 ? lightness * (1 + saturation) : (lightness + saturation - lightness * saturation);
                double t2 = 2 * lightness - t1;
                red = HueToRGB(t2, t1, hue + (1.0 / 3));
                green = HueToRGB(t2, t1, hue);
                blue = HueToRGB(t2, t1, hue - (1.0 / 3));
            }

            return true;
        }

        /// <summary>
        /// Hue comes out in 0..1 after dividing by 6. In the red-max branch, adding 6 when green
        /// &lt; blue keeps it non-negative. Example: (1,0,0) gives l=0.5, s=1 and hue 0.
        /// </summary>
        public static bool RGB2HSL(double red, double green, double blue, out double hue, out double saturation, out double lightness)
        {
            double min = Math.Min(red, Math.Min(green, blue));
            double max = Math.Max(red, Math.Max(green, blue));

            lightness = (max + min) / 2;
            if (DoubleEqual(min, max))
            {
                hue = saturation = 0;
            }
            else
            {
                saturation = lightness > 0.5 ? ((max - min) / (2 - max - min)) : ((max - min) / (max + min));
                if (DoubleEqual(max, red))
                {
                    hue = (green - blue) / (max - min) + (green < blue ? 6 : 0);
                }
                else if (DoubleEqual(max, green))
                {
                    hue = (blue - red) / (max - min) + 2;
                }
                else
                {
                    hue = (red - green) / (max - min) + 4;
                }

                hue = hue / 6;
            }

            return true;
        }

        public static bool NormalizeColor(Color color, out double alpha, out double red, out double green, out double blue)
        {
            alpha = ((double)color.A) / 255;
            red = ((double)color.R) / 255;
            green = ((double)color.G) / 255;
            blue = ((double)color.B) / 255;

            return true;
        }

        /// <summary>
        /// The byte casts truncate rather than round, so 0.999 becomes 254.
        /// </summary>
        public static bool DenormalizeColor(double alpha, double red, double green, double blue, out Color color)
        {
            const double min = 0;
            const double max = 255;

            byte a = (byte)(min + (max * alpha));
            byte r = (byte)(min + (max * red));
            byte g = (byte)(min + (max * green));
            byte b = (byte)(min + (max * blue));

            color = Color.FromArgb(a, r, g, b);

            return true;
        }

        private static bool DoubleEqual(double d1, double d2)
        {
            return Math.Abs(d1 - d2) < Accuracy;
        }

        /// <summary>
        /// Wraps t once into 0..1, then evaluates the piecewise channel curve: a rising ramp below
        /// 1/6, flat at q up to 1/2, a falling ramp to 2/3, and p after that.
        /// </summary>
        private static double HueToRGB(double p, double q, double t)
        {
            if (t < 0)
            {
                t++;
            }
            if (t > 1)
            {
                t--;
            }
            if (t < 1 / 6.0)
            {
                return p + (q - p) * 6 * t;
            }
            if (t < 1.0 / 2)
            {
                return q;
            }
            if (t < 2.0 / 3)
            {
                return p + (q - p) * (2.0 / 3 - t) * 6;
            }

            return p;
        }

        /// <summary>
        /// Tolerance used by DoubleEqual for saturation, min/max and channel comparisons.
        /// </summary>
        private static double Accuracy = 0.001;
    }
}
