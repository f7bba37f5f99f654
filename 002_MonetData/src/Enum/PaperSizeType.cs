namespace MonetData.Enum
{
    /// <summary>
    /// Paper sizes the application supports, starting at 0.
    /// </summary>
    public enum PaperSizeType
    {
        PAPER_SIZE_LETTER = 0,
        PAPER_SIZE_A4 = 1
    }
}
