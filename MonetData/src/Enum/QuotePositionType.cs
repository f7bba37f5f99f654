/*
 * Where a quote goes in a document, numbered 0 to 4; the pq names alias the same values.
 */
namespace MonetData.Enum
{
    public enum QuotePositionType
    {
        CurrentPage,
        Front,
        Back,
        InsideLeftOrTop,
        InsideRightOrBottom,
        // Names the greeting window uses (013).
        pqContent = CurrentPage,
        pqFront = Front,
        pqBackPage = Back,
        pqInsLeft = InsideLeftOrTop,
        pqInsRight = InsideRightOrBottom
    }
}
