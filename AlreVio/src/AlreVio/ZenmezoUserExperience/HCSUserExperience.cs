using AlreVio.ZenmezoUserExperience;

namespace AlreVio.HcsUserExperience
{
    /// <summary>
    /// The older name of the usage log, kept for the callers that still use it: it is
    /// ZENMEZOUserExperience.
    /// </summary>
    internal static class HCSUserExperience
    {
        internal static bool IsEnabled
        {
            get { return ZENMEZOUserExperience.IsEnabled; }
        }

        internal static void Log(HcsUeEventType type, HcsUeEvent evt, string message = null)
        {
            ZENMEZOUserExperience.Log((ZenmezoUeEventType)type, (ZenmezoUeEvent)evt, message);
        }
    }
}
