namespace MonetData.Enum.PrintingConfig
{
    /// <summary>
    /// Envelope flap direction; 0 marks an invalid value.
    /// </summary>
    public enum AddressInsert
    {
        aiInvalid = 0,
        aiFlapDown = 1,
        aiFlapUp = 2
    }
}
