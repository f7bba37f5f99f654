namespace MonetData.Enum
{
    /// <summary>
    /// Horizontal text alignment; UnknownHorzAlign marks a value that matches no other.
    /// </summary>
    public enum HorzAlignment
    {
        LeftAlign,
        CenterAlign,
        RightAlign,
        LetterJustAlign,
        WordJustAlign,
        UnknownHorzAlign
    };
}
