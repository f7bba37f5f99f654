namespace MonetData.Enum
{
    /// <summary>
    /// Starts at 1, so default(PreviewType) is not a member.
    /// </summary>
    public enum PreviewType
    {
        Calendar = 1,
        CalendarCell,
        CustomColor,
        CustomShape,
        Dimensions,
        // The preview of a whole document (EngineInterop, 011).
        eDocumentPreview,
        // Names the main window and the dimensions window use (013).
        DIALOGPREVIEW = eDocumentPreview,
        COLORPREVIEW = CustomColor,
        PROJECT_PREVIEW = Dimensions
    }
}
