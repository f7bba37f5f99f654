namespace MonetData.Enum.PrintingConfig
{
    /// <summary>
    /// Printed arrow choices; 0 marks an invalid value.
    /// </summary>
    public enum ArrowsPrinted
    {
        apInvalid = 0,
        apOneAll = 1,
        apOneOne = 2,
        apTwoAll = 3,
        apTwoOne = 4,
        // Name the duplex printing wizard uses (013).
        NOT_SET = apInvalid
    }
}
