// Stand-in for Facebook.FacebookApiEventArgs of the Facebook C# SDK: the outcome of an asynchronous Graph call.
using System;
using System.ComponentModel;

namespace Facebook
{
    public class FacebookApiEventArgs : AsyncCompletedEventArgs
    {
        private readonly object m_result;

        public FacebookApiEventArgs(Exception error, bool cancelled, object userState, object result)
            : base(error, cancelled, userState)
        {
            m_result = result;
        }

        public object GetResultData()
        {
            return m_result;
        }
    }
}
