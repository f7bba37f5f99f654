namespace AlreVio
{
    /// <summary>
    /// The help topics of the program's help file (its context ids).
    /// </summary>
    public static class MainController
    {
        public enum HelpTopic
        {
            GETTING_STARTED = 1,
            ABOUT_PROGRAM = 3,
            ABOUT_WIZARD = 21,
            ABOUT_PRINT = 31,
            ABOUT_EMAIL = 40,
            ABOUT_ART_STUDIO = 45,
            ADDRESS_BOOK_FIELDS = 61,
            ABOUT_SEARCH = 68,
            ABOUT_STICKERS = 98,
            ABOUT_PROJECTS = 100,
            FACEDIMENSIONS = 12050,
            DUPLEX_PRINTING = 12055,
            SPELLCHECK = 12060,
        }
    }
}
