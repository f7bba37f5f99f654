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
        QuarterFold
    }
}
