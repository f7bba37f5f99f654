using System.Windows.Media.Imaging;
using Telranix.PhotoEffectLibrary.WPFEffects;

namespace Telranix.PhotoEffectLibrary.Base
{
    /// <summary>
    /// Counts of each value 0..255 per colour channel (index 0 blue, 1 green, 2 red) over the
    /// pixels that are not fully transparent.
    /// </summary>
    public class HistogramRgb
    {
        /// <summary>Share of the pixels left out at each end when levels are made automatically.</summary>
        private const double ClipShare = 0.005;

        private readonly long[][] _counts = { new long[256], new long[256], new long[256] };
        private long _total;

        public void UpdateHistogram(BitmapSource source)
        {
            foreach (long[] channel in _counts)
            {
                System.Array.Clear(channel, 0, channel.Length);
            }
            _total = 0;
            if (source == null)
            {
                return;
            }
            byte[] d = PixelImage.FromBitmap(source).Data;
            for (int i = 0; i < d.Length; i += 4)
            {
                if (d[i + 3] == 0)
                {
                    continue;
                }
                _counts[0][d[i]]++;
                _counts[1][d[i + 1]]++;
                _counts[2][d[i + 2]]++;
                _total++;
            }
        }

        /// <summary>
        /// Levels that stretch each channel so that, leaving out the darkest and brightest half
        /// percent, it spans 0..255.
        /// </summary>
        public Level MakeLevelsAuto()
        {
            byte[] low = new byte[3];
            byte[] high = new byte[3];
            long clip = (long)(_total * ClipShare);
            for (int c = 0; c < 3; c++)
            {
                long seen = 0;
                int lo = 0;
                while (lo < 255 && seen + _counts[c][lo] <= clip)
                {
                    seen += _counts[c][lo];
                    lo++;
                }
                seen = 0;
                int hi = 255;
                while (hi > 0 && seen + _counts[c][hi] <= clip)
                {
                    seen += _counts[c][hi];
                    hi--;
                }
                if (hi <= lo)
                {
                    lo = 0;
                    hi = 255;
                }
                low[c] = (byte)lo;
                high[c] = (byte)hi;
            }
            return new Level(low, high);
        }
    }

    /// <summary>
    /// Input levels per channel (index 0 blue, 1 green, 2 red): InputLow maps to 0, InputHigh to
    /// 255, values between are stretched linearly.
    /// </summary>
    public class Level : PixelEffectBase
    {
        public byte[] InputLow { get; private set; }
        public byte[] InputHigh { get; private set; }

        public Level(byte[] inputLow, byte[] inputHigh)
        {
            InputLow = inputLow;
            InputHigh = inputHigh;
        }

        protected override void ProcessPixel(int x, int y, double[] bgra)
        {
            for (int c = 0; c < 3; c++)
            {
                double range = System.Math.Max(1, InputHigh[c] - InputLow[c]);
                bgra[c] = (bgra[c] - InputLow[c]) * 255.0 / range;
            }
        }
    }
}
