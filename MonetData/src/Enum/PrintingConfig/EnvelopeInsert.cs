namespace MonetData.Enum.PrintingConfig
{
    /// <summary>
    /// Stamp corner choices; 0 marks an invalid value.
    /// </summary>
    public enum EnvelopeInsert
    {
        eiInvalid = 0,
        eiStampUpperLeft = 1,
        eiStampLowerLeft = 2,
        eiStampLowerRight = 3,
        // The edge the envelope goes in by (013). The wizard chooses Normal, Left or Right; the wizard
        // pictures and the envelope printing window read the same three under their own names.
        Normal = 4,
        Bottom = Normal,
        PortraitTopToLeft = Normal,
        Right = 5,
        PortraitTopToRight = Right,
        Left = 6,
        LandscapeTopToLeft = Left
    }
}
