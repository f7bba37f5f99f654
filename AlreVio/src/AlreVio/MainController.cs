namespace AlreVio
{
    /// <summary>
    /// The help topics of the program's help file (its context ids).
    /// </summary>
    public static class MainController
    {
        public enum HelpTopic
        {
            FACEDIMENSIONS = 12050,
            SPELLCHECK = 12060,
        }
    }
}
