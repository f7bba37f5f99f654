namespace AlreVio.ZenmezoUserExperience
{
    /// <summary>
    /// Usage-log events. The photo editor (WpfPhotoEditor.UserExperience.UEEventIDs) reports its
    /// tools and effects by number, and the callers cast that number to this enum: 15, 16, 17 and
    /// 19 are its groups.
    /// </summary>
    public enum ZenmezoUeEvent
    {
        IGNORABLE = 0,
        TEXT_ADD = 1,
        GRAPHIC_ADDFROMLIBRARY = 2,
        GRAPHIC_ADDFROMFILE = 3,
        ARRANGE_ZORDER = 4,
        EXPORT_ECARD = 5,
        HELP_TUTORIAL = 6,
        PRINT_PRINTERSETTING = 7,
        PRINT_USERSETTING = 8,
        PRINT_DUPLEXSETTING = 9,
        PRINT_ENVELOPESETTING = 10,
        PHOTO_TOOL_ADVANCED = 15,
        PHOTO_ADJUST = 16,
        PHOTO_TOOL_BASIC = 17,
        PHOTO_EFFECT = 19,
    }
}
