namespace AlreVio.ZenmezoUserExperience
{
    /// <summary>
    /// The kind of a usage-log event.
    /// </summary>
    public enum ZenmezoUeEventType
    {
        Command = 1,
        CommandWithContent = 2,
        Help = 3,
    }
}
