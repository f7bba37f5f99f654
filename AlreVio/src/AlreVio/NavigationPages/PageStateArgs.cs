/*
 * Holds named arguments for a page being navigated to, in a string-keyed dictionary.
 */
using System.Collections.Generic;

namespace AlreVio.NavigationPages
{
    /// <summary>
    /// Args to pass to a page that is being navigated to.
    /// </summary>
    public class PageStateArgs
    {
        public object this[string argName]
        {
            get
            {
                // A null name maps to the key "default", so args[null] and args["default"] read
                // and write the same entry; a missing name returns null instead of throwing.
                string name = argName == null ? "default" : argName;

                if (m_args.ContainsKey(name) == false)
                    return null;
                else
                    return m_args[name];
            }
            set
            {
                string name = argName == null ? "default" : argName;
                m_args[name] = value;
            }
        }

        Dictionary<string, object> m_args = new Dictionary<string, object>();
    } 
}
