using System;
using System.Windows;

namespace Telranix.PhotoEffectLibrary.WPFEffects
{
    /// <summary>
    /// Removes red eye inside SelectRect (given as a share 0..1 of the image's width and height).
    /// A pixel counts as red when its red exceeds both green and blue by more than
    /// 255 - Tolerence * 2.55 (Tolerence 0..100; more tolerance catches paler reds). Its red is
    /// then pulled towards the mean of green and blue by Saturation percent (0..100).
    /// </summary>
    public class RedEyeRemove : EffectBase
    {
        public int Tolerence { get; set; }
        public double Saturation { get; set; }
        public Rect SelectRect { get; set; }

        public RedEyeRemove(double tolerence, double saturation, Rect selectRect)
        {
            Tolerence = (int)tolerence;
            Saturation = saturation;
            SelectRect = selectRect;
        }

        internal override PixelImage Process(PixelImage source)
        {
            if (SelectRect.IsEmpty)
            {
                return source;
            }
            PixelImage result = source.Copy();
            int left = Math.Max(0, (int)Math.Floor(SelectRect.Left * source.Width));
            int top = Math.Max(0, (int)Math.Floor(SelectRect.Top * source.Height));
            int right = Math.Min(source.Width, (int)Math.Ceiling(SelectRect.Right * source.Width));
            int bottom = Math.Min(source.Height, (int)Math.Ceiling(SelectRect.Bottom * source.Height));
            double threshold = 255.0 - Math.Max(0, Math.Min(100, Tolerence)) * 2.55;
            double amount = Math.Max(0.0, Math.Min(100.0, Saturation)) / 100.0;
            byte[] d = result.Data;
            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    int i = result.Index(x, y);
                    double b = d[i], g = d[i + 1], r = d[i + 2];
                    if (r - Math.Max(g, b) > threshold)
                    {
                        double target = (g + b) / 2.0;
                        d[i + 2] = PixelImage.Clamp(r + (target - r) * amount);
                    }
                }
            }
            return result;
        }
    }
}
