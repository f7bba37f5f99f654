using System;

namespace Telranix.PrintArtist.InterOp
{
    /// <summary>
    /// The web page of the special papers (the home page's papers button), under the settings key
    /// Servers; by default one on this machine, like the other web pages.
    /// </summary>
    public static partial class ConfigReader
    {
        public static string PapersUrl
        {
            get { return GetString("Servers", "Papers", "http://localhost:8732/papers"); }
        }
    }
}
