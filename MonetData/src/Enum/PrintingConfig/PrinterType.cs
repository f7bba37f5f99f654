namespace MonetData.Enum.PrintingConfig
{
    /// <summary>
    /// Printer technology choices; 0 marks an invalid value.
    /// </summary>
    public enum PrinterType
    {
        ptInvalid = 0,
        ptInkJet = 1,
        ptLaser = 2,
        // Names the duplex printing wizard uses (013).
        NOT_SET = ptInvalid,
        Simplex = 3,
        EpsonDuplex = 4
    }
}
