/*
 * Four colour models numbered 0 to 3, so Rgb is the default value.
 */
namespace Telranix.PhotoEffectUILib.Controls
{
    public enum ColorSpace
    {
        Rgb = 0,
        Hsb = 1,
        Hls = 2,
        Cmyk = 3,
    }
}
