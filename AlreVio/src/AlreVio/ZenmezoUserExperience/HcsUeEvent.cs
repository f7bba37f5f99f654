namespace AlreVio.HcsUserExperience
{
    /// <summary>
    /// The older name of ZenmezoUeEvent: its callers cast the photo editor's event numbers to it,
    /// and HCSUserExperience logs them as ZenmezoUeEvent.
    /// </summary>
    public enum HcsUeEvent
    {
    }
}
