/*
 * Lists printer feed positions, front or top, with Invalid as the zero default.
 */
namespace AlreVio.UserControls
{
    public enum PrinterFeed { Invalid, Front, Top };
}
