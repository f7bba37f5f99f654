using System;

namespace Telranix.PrintArtist.InterOp
{
    /// <summary>
    /// The addresses of the content web service (primary and secondary), under the settings key
    /// Servers; by default the stand-in service on this machine.
    /// </summary>
    public static partial class ConfigReader
    {
        public static string ESDPrimaryWebServiceUrl
        {
            get { return GetString("Servers", "ESDWebService", "http://localhost:8731/ESDWebService.asmx"); }
        }

        public static string ESDSecondaryWebServiceUrl
        {
            get { return GetString("Servers", "ESDWebServiceSecondary", "http://localhost:8731/ESDWebService.asmx"); }
        }
    }
}
