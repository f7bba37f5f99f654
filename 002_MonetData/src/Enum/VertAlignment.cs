namespace MonetData.Enum
{
    /// <summary>
    /// Vertical alignment; UnknownAlign marks a value that matches no other.
    /// </summary>
    public enum VertAlignment
    {
        TopAlign,
        MiddleAlign,
        BottomAlign,
        UnknownAlign
    };
}
