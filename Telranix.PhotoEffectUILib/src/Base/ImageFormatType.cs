/*
 * Image file formats numbered 0 to 7, with Default at zero.
 */
namespace Telranix.PhotoEffectUILib.Base
{
    public enum ImageFormatType
    {
        Default = 0,
        PNG = 1,
        BMP = 2,
        JPEG = 3,
        TIFF = 4,
        WMP = 5,
        GIF = 6,
        PDF = 7,
    }
}
