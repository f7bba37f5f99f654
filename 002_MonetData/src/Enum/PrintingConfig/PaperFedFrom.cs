namespace MonetData.Enum.PrintingConfig
{
    /// <summary>
    /// Paper feed direction choices; 0 marks an invalid value.
    /// </summary>
    public enum PaperFedFrom
    {
        pfInvalid = 0,
        pfTop = 1,
        pfFront = 2,
        pfBack = 3
    }
}
