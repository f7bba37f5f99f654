/*
 * Calendar layouts with explicit codes 300 to 304, ending with Invalid.
 */
namespace MonetData.Enum
{
     public enum CalendarSubType
    {
        Monthly = 300,
        Weekly = 301,
        Daily = 302,
        Yearly = 303,
        Invalid = 304,
    }
}
