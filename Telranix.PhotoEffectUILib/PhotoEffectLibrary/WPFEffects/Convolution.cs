using System;

namespace Telranix.PhotoEffectLibrary.WPFEffects
{
    /// <summary>
    /// Separable filters over premultiplied colour, shared by the blur and sharpen effects.
    /// Edge pixels are repeated beyond the border.
    /// </summary>
    internal static class Convolution
    {
        public static double[] GaussianKernel(int radius)
        {
            double sigma = Math.Max(radius / 3.0, 0.5);
            double[] kernel = new double[2 * radius + 1];
            double sum = 0.0;
            for (int i = -radius; i <= radius; i++)
            {
                kernel[i + radius] = Math.Exp(-(i * i) / (2.0 * sigma * sigma));
                sum += kernel[i + radius];
            }
            for (int i = 0; i < kernel.Length; i++)
            {
                kernel[i] /= sum;
            }
            return kernel;
        }

        /// <summary>The image as premultiplied b, g, r, a planes of doubles.</summary>
        public static double[] ToPremultiplied(PixelImage image)
        {
            double[] planes = new double[image.Data.Length];
            for (int i = 0; i < image.Data.Length; i += 4)
            {
                double a = image.Data[i + 3];
                planes[i] = image.Data[i] * a / 255.0;
                planes[i + 1] = image.Data[i + 1] * a / 255.0;
                planes[i + 2] = image.Data[i + 2] * a / 255.0;
                planes[i + 3] = a;
            }
            return planes;
        }

        public static PixelImage FromPremultiplied(PixelImage like, double[] planes)
        {
            PixelImage result = like.Blank(like.Width, like.Height);
            for (int i = 0; i < planes.Length; i += 4)
            {
                double a = planes[i + 3];
                double scale = a > 0.0 ? 255.0 / a : 0.0;
                result.Data[i] = PixelImage.Clamp(planes[i] * scale);
                result.Data[i + 1] = PixelImage.Clamp(planes[i + 1] * scale);
                result.Data[i + 2] = PixelImage.Clamp(planes[i + 2] * scale);
                result.Data[i + 3] = PixelImage.Clamp(a);
            }
            return result;
        }

        /// <summary>Runs the kernel along the rows, then along the columns.</summary>
        public static double[] Separable(double[] planes, int width, int height, double[] kernel)
        {
            double[] rows = new double[planes.Length];
            double[] result = new double[planes.Length];
            KernelPass(planes, rows, width, height, kernel, true);
            KernelPass(rows, result, width, height, kernel, false);
            return result;
        }

        private static void KernelPass(double[] from, double[] to, int width, int height, double[] kernel, bool alongRows)
        {
            int radius = kernel.Length / 2;
            int lines = alongRows ? height : width;
            int length = alongRows ? width : height;
            for (int line = 0; line < lines; line++)
            {
                for (int p = 0; p < length; p++)
                {
                    int o = Offset(line, p, width, alongRows);
                    for (int k = -radius; k <= radius; k++)
                    {
                        int s = Offset(line, Math.Min(length - 1, Math.Max(0, p + k)), width, alongRows);
                        double w = kernel[k + radius];
                        for (int c = 0; c < 4; c++)
                        {
                            to[o + c] += from[s + c] * w;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A box blur of the given radius in time independent of the radius (running sums along
        /// rows, then columns).
        /// </summary>
        public static double[] FastBox(double[] planes, int width, int height, int radius)
        {
            double[] rows = new double[planes.Length];
            double[] result = new double[planes.Length];
            RunningSum(planes, rows, width, height, radius, true);
            RunningSum(rows, result, width, height, radius, false);
            return result;
        }

        private static void RunningSum(double[] from, double[] to, int width, int height, int radius, bool alongRows)
        {
            int lines = alongRows ? height : width;
            int length = alongRows ? width : height;
            double norm = 1.0 / (2 * radius + 1);
            double[] sum = new double[4];
            for (int line = 0; line < lines; line++)
            {
                sum[0] = sum[1] = sum[2] = sum[3] = 0.0;
                for (int k = -radius; k <= radius; k++)
                {
                    int s = Offset(line, Math.Min(length - 1, Math.Max(0, k)), width, alongRows);
                    for (int c = 0; c < 4; c++)
                    {
                        sum[c] += from[s + c];
                    }
                }
                for (int p = 0; p < length; p++)
                {
                    int o = Offset(line, p, width, alongRows);
                    for (int c = 0; c < 4; c++)
                    {
                        to[o + c] = sum[c] * norm;
                    }
                    int leaving = Offset(line, Math.Max(0, p - radius), width, alongRows);
                    int entering = Offset(line, Math.Min(length - 1, p + radius + 1), width, alongRows);
                    for (int c = 0; c < 4; c++)
                    {
                        sum[c] += from[entering + c] - from[leaving + c];
                    }
                }
            }
        }

        private static int Offset(int line, int position, int width, bool alongRows)
        {
            return alongRows ? (line * width + position) * 4 : (position * width + line) * 4;
        }
    }
}
