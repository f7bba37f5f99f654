namespace MonetData.Enum
{
    public enum PADocumentSubType
    {
        SUBTYPE_NOT_AVAILABLE = 0,
        /// <summary>
        /// Values count up from 1, so inserting a member here renumbers every later subtype.
        /// </summary>
        SUBTYPE_12MONTHCALENDAR = 1,        // "12-Month Calendar" card document
        SUBTYPE_ANNOUNCEMENT,               // "Announcement" card document
        SUBTYPE_BANNER,                     // "Banner" card document
        SUBTYPE_BUSINESSCARD,               // "BusinessCard" card document
        SUBTYPE_CALENDAR,                   // "Calendar" card document
        SUBTYPE_INVITATION,                 // "Invitation" card document
        SUBTYPE_LETTERHEAD,                 // "Letterhead" card document
        SUBTYPE_NEWSLETTER,                 // "Newsletter" card document
        SUBTYPE_NOTECARD,                   // "Notecard" card document
        SUBTYPE_PHOTOFRAME,                 // "PhotoFrame" card document
        SUBTYPE_SCRAPBOOK,                  // "ScrapBook" card document
        SUBTYPE_SCRAPBOOKPAGE,              // "ScrapBookPage" card document
        SUBTYPE_STICKERSHEET,               // "StickerSheet" card document
    }
}
