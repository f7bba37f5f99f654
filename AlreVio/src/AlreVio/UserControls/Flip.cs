/*
 * Lists flip modes; Invalid is the zero default, separate from NoFlip.
 */
namespace AlreVio.UserControls
{
    public enum Flip { Invalid, NoFlip, Horizontal, Vertical, Both };
}
