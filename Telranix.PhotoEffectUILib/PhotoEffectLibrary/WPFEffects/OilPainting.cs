using System;

namespace Telranix.PhotoEffectLibrary.WPFEffects
{
    /// <summary>
    /// Oil paint: each pixel takes the mean colour of the most common intensity level within
    /// BrushSize pixels around it; Coarseness is the number of intensity levels (fewer levels,
    /// broader strokes).
    /// </summary>
    public class OilPainting : EffectBase
    {
        public int BrushSize { get; set; }
        public int Coarseness { get; set; }

        public OilPainting()
        {
            BrushSize = 3;
            Coarseness = 50;
        }

        internal override PixelImage Process(PixelImage source)
        {
            int radius = Math.Max(1, BrushSize);
            int levels = Math.Max(2, Math.Min(255, Coarseness));
            int width = source.Width;
            int height = source.Height;
            byte[] d = source.Data;
            int[] level = new int[width * height];
            for (int p = 0; p < level.Length; p++)
            {
                int i = p * 4;
                level[p] = (int)(PixelImage.Luminance(d[i], d[i + 1], d[i + 2]) * (levels - 1) / 255.0 + 0.5);
            }
            PixelImage result = source.Blank(width, height);
            int[] count = new int[levels];
            double[] sumB = new double[levels];
            double[] sumG = new double[levels];
            double[] sumR = new double[levels];
            double[] sumA = new double[levels];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Array.Clear(count, 0, levels);
                    Array.Clear(sumB, 0, levels);
                    Array.Clear(sumG, 0, levels);
                    Array.Clear(sumR, 0, levels);
                    Array.Clear(sumA, 0, levels);
                    int best = 0;
                    for (int sy = Math.Max(0, y - radius); sy <= Math.Min(height - 1, y + radius); sy++)
                    {
                        for (int sx = Math.Max(0, x - radius); sx <= Math.Min(width - 1, x + radius); sx++)
                        {
                            int p = sy * width + sx;
                            int l = level[p];
                            int i = p * 4;
                            count[l]++;
                            sumB[l] += d[i];
                            sumG[l] += d[i + 1];
                            sumR[l] += d[i + 2];
                            sumA[l] += d[i + 3];
                            if (count[l] > count[best])
                            {
                                best = l;
                            }
                        }
                    }
                    int o = result.Index(x, y);
                    result.Data[o] = PixelImage.Clamp(sumB[best] / count[best]);
                    result.Data[o + 1] = PixelImage.Clamp(sumG[best] / count[best]);
                    result.Data[o + 2] = PixelImage.Clamp(sumR[best] / count[best]);
                    result.Data[o + 3] = PixelImage.Clamp(sumA[best] / count[best]);
                }
            }
            return result;
        }
    }
}
