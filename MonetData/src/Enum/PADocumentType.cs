namespace MonetData.Enum
{
    /// <summary>
    /// Values 1 to 8 count up from NOT_AVAILABLE; MULTIPLE_PAGES jumps to 14, leaving 9 to 13
    /// unnamed.
    /// </summary>
    public enum PADocumentType
    {
        NOT_AVAILABLE = 0,                    // Not available
        GREETING_CARD,                        // Greeting card document
        ENVELOPE,                             // Envelope document
        STICKER,                              // Sticker document
        LABEL,                                // Address label document
        POSTCARD,                             // Post card document
        SINGLE_PAGE,                          // Single page document
        BLANK,                                // Blank document
        BOOKLET,                              // Booklet document
        /// <summary>
        /// Set explicitly so that it stays at 14 when members are added above it.
        /// </summary>
        MULTIPLE_PAGES = 14,
        // Names the content preview, the navigation editor and the self mailer window use (013).
        card = GREETING_CARD,
        envelope = ENVELOPE,
        label = LABEL,
        sign = SINGLE_PAGE,
        booklet = BOOKLET,
        kPADocTypePostcards = POSTCARD,
        // A photo folder bought from the content store; it is shown by its thumbnail only.
        payphotoFolder = 15,
        // A magnet; it has a single page.
        eMagnet = 16
    }
}
