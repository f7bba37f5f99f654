/*
 * Lists card types for the preview, with Unknown as the zero default.
 */
namespace AlreVio.UserControls.Preview3D
{
    public enum CardType
    {
        Unknown,
        HalffoldTall,
        HalffoldWide,
    }
}
