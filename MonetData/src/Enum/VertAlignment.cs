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
        UnknownAlign,
        // Names the text alignment page and the context menu use (013).
        Top = TopAlign,
        Middle = MiddleAlign,
        Center = MiddleAlign,
        Bottom = BottomAlign
    };
}
