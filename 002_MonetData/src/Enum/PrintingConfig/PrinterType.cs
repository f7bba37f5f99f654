namespace MonetData.Enum.PrintingConfig
{
    /// <summary>
    /// Printer technology choices; 0 marks an invalid value.
    /// </summary>
    public enum PrinterType
    {
        ptInvalid = 0,
        ptInkJet = 1,
        ptLaser = 2
    }
}
