namespace MonetData.Enum
{
    /// <summary>
    /// Paper sizes the application supports, starting at 0.
    /// </summary>
    public enum PaperSizeType
    {
        PAPER_SIZE_LETTER = 0,
        PAPER_SIZE_A4 = 1,
        // Name the paper data readers use (013): the A4 sheet, which selects the UK paper data.
        PaperSizeTypeSheet = PAPER_SIZE_A4
    }
}
