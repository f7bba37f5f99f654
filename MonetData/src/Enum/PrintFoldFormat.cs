namespace MonetData.Enum
{
    /// <summary>
    /// Page fold layouts used when printing.
    /// </summary>
    public enum PrintFoldFormat
    {
        NoneFoldPage,
        SingleFold1Page,
        SingleFold2Page,
        QuarterFold,
        // Names the print settings and the paper mapping use (013).
        NONE = NoneFoldPage,
        PrintFoldFormatNone = NoneFoldPage,
        PrintFoldFormatDoubleFold = QuarterFold
    }
}
