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
        eiStampLowerRight = 3
    }
}
