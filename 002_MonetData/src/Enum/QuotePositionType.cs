namespace MonetData.Enum
{
    /// <summary>
    /// Page where a quote is placed.
    /// </summary>
    public enum QuotePositionType
    {
        CurrentPage,
        Front,
        Back,
        InsideLeftOrTop,
        InsideRightOrBottom
    }
}
