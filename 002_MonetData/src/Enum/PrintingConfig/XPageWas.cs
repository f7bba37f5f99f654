namespace MonetData.Enum.PrintingConfig
{
    /// <summary>
    /// Side a printed page was on; 0 marks an invalid value.
    /// </summary>
    public enum XPageWas
    {
        xpInvalid = 0,
        xpOnTop = 1,
        xpOnBottom = 2
    }
}
