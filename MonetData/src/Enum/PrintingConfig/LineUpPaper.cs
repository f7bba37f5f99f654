/*
 * Where paper lines up in the feed, coded 1 to 3, with luInvalid 0 meaning unset; later names are
 * aliases.
 */
namespace MonetData.Enum.PrintingConfig
{
    public enum LineUpPaper
    {
        luInvalid = 0,
        luLeft = 1,
        luCenter = 2,
        luRight = 3,
        // Names the printing windows and wizards use (013).
        NOT_SET = luInvalid,
        FlushLeft = luLeft,
        FlushCenter = luCenter,
        FlushRight = luRight,
        Left = luLeft,
        Centered = luCenter,
        Right = luRight
    }
}
