using NLog;

namespace ElvoTia
{
    public partial class ElvoTia
    {
        /// <summary>The form's log (NLog; where it writes is set in Start/NLog.config).</summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    }
}
