namespace MonetData.Enum.PrintingConfig
{
    /// <summary>
    /// Side a printed page was on; 0 marks an invalid value.
    /// </summary>
    public enum XPageWas
    {
        xpInvalid = 0,
        xpOnTop = 1,
        xpOnBottom = 2,
        // Names the duplex printing wizard uses (013).
        NOT_SET = xpInvalid,
        Normal = 3,
        FlipUpsidedown = 4
    }
}
