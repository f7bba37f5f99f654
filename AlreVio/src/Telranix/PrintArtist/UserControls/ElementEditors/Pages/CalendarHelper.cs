using System;
using System.Windows.Media;

namespace Telranix.PrintArtist.UserControls.ElementEditors.Pages
{
    /// <summary>
    /// Transparency of the calendar pages is a percentage (0 = opaque, 100 = invisible); the
    /// colour dialogs carry it in the colour's alpha.
    /// </summary>
    public static class CalendarHelper
    {
        /// <summary>
        /// The colour with the alpha that the transparency percentage gives, e.g. 0% gives 255,
        /// 100% gives 0, 50% gives 128.
        /// </summary>
        public static Color ComposeColor(Color color, int transparency)
        {
            color.A = PercentageToAlpha(transparency);
            return color;
        }

        /// <summary>
        /// The alpha of a transparency percentage; values outside 0..100 are clamped.
        /// </summary>
        public static byte PercentageToAlpha(int transparency)
        {
            int percent = Math.Max(0, Math.Min(100, transparency));
            return (byte)Math.Round((100 - percent) * 255 / 100.0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// The transparency percentage of an alpha, rounded to a whole percent: 255 gives 0, 0
        /// gives 100.
        /// </summary>
        public static int TransparentToPercentage(byte alpha)
        {
            return (int)Math.Round((255 - alpha) * 100 / 255.0, MidpointRounding.AwayFromZero);
        }
    }
}
