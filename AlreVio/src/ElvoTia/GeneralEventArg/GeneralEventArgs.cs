using System;

namespace GeneralEventArg
{
    /// <summary>Event data that carries one message, e.g. the reason for a fatal error or a shutdown request.</summary>
    public class GeneralEventArgs : EventArgs
    {
        public string message;

        public GeneralEventArgs(string message)
        {
            this.message = message;
        }
    }
}
