/*
 * Lists internal animation states of the card preview; Unknown is the zero default.
 */
namespace AlreVio.UserControls.Preview3D
{
    internal enum CardAniState
    {
        Unknown,
        Closed,
        Opened,
        FullOpened,
        FullOpenAnimating,
        Animating
    }
}
