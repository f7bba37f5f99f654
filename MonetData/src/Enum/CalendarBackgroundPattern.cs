/*
 * Lists the fill patterns a calendar background can use.
 */
namespace MonetData.Enum
{
    public enum CalendarBackgroundPattern
    {
        Solid,
        HorizontalStripe,
        VerticalStripe,
        Checkerboard,
        OneColor,
        TwoColor,
    }
}
