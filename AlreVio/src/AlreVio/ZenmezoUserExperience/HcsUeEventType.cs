using AlreVio.ZenmezoUserExperience;

namespace AlreVio.HcsUserExperience
{
    /// <summary>
    /// The older name of ZenmezoUeEventType, same values.
    /// </summary>
    public enum HcsUeEventType
    {
        Command = ZenmezoUeEventType.Command,
    }
}
