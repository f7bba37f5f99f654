/*
 * Lists sticker shapes, with Unknown as the zero default.
 */
namespace AlreVio.NavigationPages
{
    public enum StickerType
    {
        Unknown,
        Horizontal,
        Vertical,
        Square,
        BigRound,
        SmallRound,
        LargeRound,
    }
}
