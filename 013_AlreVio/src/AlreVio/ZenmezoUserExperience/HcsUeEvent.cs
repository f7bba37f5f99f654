using AlreVio.ZenmezoUserExperience;

namespace AlreVio.HcsUserExperience
{
    /// <summary>
    /// The older name of ZenmezoUeEvent, same values.
    /// </summary>
    public enum HcsUeEvent
    {
        IGNORABLE = ZenmezoUeEvent.IGNORABLE,
        TEXT_ADD = ZenmezoUeEvent.TEXT_ADD,
        GRAPHIC_ADDFROMLIBRARY = ZenmezoUeEvent.GRAPHIC_ADDFROMLIBRARY,
        GRAPHIC_ADDFROMFILE = ZenmezoUeEvent.GRAPHIC_ADDFROMFILE,
        ARRANGE_ZORDER = ZenmezoUeEvent.ARRANGE_ZORDER,
        EXPORT_ECARD = ZenmezoUeEvent.EXPORT_ECARD,
        HELP_TUTORIAL = ZenmezoUeEvent.HELP_TUTORIAL,
        PRINT_PRINTERSETTING = ZenmezoUeEvent.PRINT_PRINTERSETTING,
        PRINT_USERSETTING = ZenmezoUeEvent.PRINT_USERSETTING,
        PRINT_DUPLEXSETTING = ZenmezoUeEvent.PRINT_DUPLEXSETTING,
        PRINT_ENVELOPESETTING = ZenmezoUeEvent.PRINT_ENVELOPESETTING,
        PHOTO_TOOL_ADVANCED = ZenmezoUeEvent.PHOTO_TOOL_ADVANCED,
        PHOTO_ADJUST = ZenmezoUeEvent.PHOTO_ADJUST,
        PHOTO_TOOL_BASIC = ZenmezoUeEvent.PHOTO_TOOL_BASIC,
        PHOTO_EFFECT = ZenmezoUeEvent.PHOTO_EFFECT,
    }
}
