namespace MonetData.Enum.PrintingConfig
{
    /// <summary>
    /// Envelope flap direction; 0 marks an invalid value.
    /// </summary>
    public enum AddressInsert
    {
        aiInvalid = 0,
        aiFlapDown = 1,
        aiFlapUp = 2,
        // Names the printing windows and wizards use (013).
        Flap_Dpwn = aiFlapDown,
        // The side the address goes in; Right, ShortEdge and NoLeftAddressInsert pick the same pictures
        // in the envelope wizard and the envelope printing window.
        Right = 3,
        ShortEdge = Right,
        NoLeftAddressInsert = Right,
        LeftAddressInsert = 4
    }
}
