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
        pfBack = 3,
        // Names the printing windows and wizards use (013). Below and TopEdgeFirst pick the same
        // pictures in the envelope wizard and the envelope printing window.
        NOT_SET = pfInvalid,
        TopEdgeFirst = pfTop,
        Below = pfTop,
        Back = pfBack,
        // How the printer takes envelopes in (first step of the envelope wizard).
        ShortEdgeFeed = 4,
        LongEdgeFeed = 5,
        MultiPurposeTray = 6
    }
}
