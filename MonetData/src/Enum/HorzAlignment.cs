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
        UnknownHorzAlign,
        // Names the text alignment page uses (013); Full justifies by words, Force by letters.
        Left = LeftAlign,
        Center = CenterAlign,
        Right = RightAlign,
        Full = WordJustAlign,
        Force = LetterJustAlign
    };
}
