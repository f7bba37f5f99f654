using System;
using Telranix.PrintArtist.InterOp;

namespace ContentBroswer.Core
{
    /// <summary>
    /// The addresses of the content web service and the check that one of them answers.
    /// </summary>
    public static class ESDConnectionManager
    {
        /// <summary>
        /// How long the check waits for an answer, in milliseconds.
        /// </summary>
        private const int CheckTimeout = 10000;

        /// <summary>
        /// The primary service, asked first.
        /// </summary>
        public static string pWebserviceURL
        {
            get { return ConfigReader.ESDPrimaryWebServiceUrl; }
        }

        /// <summary>
        /// The secondary service, asked when the primary fails.
        /// </summary>
        public static string sWebserviceURL
        {
            get { return ConfigReader.ESDSecondaryWebServiceUrl; }
        }

        /// <summary>
        /// True when the primary or the secondary service answers. Otherwise the user is told that
        /// the content server can't be reached, and false is returned: what is on disk stays usable.
        /// </summary>
        public static bool CheckESDServerConnected()
        {
            if (IsServiceAnswering(pWebserviceURL) || IsServiceAnswering(sWebserviceURL))
            {
                return true;
            }

            AlreVio.Windows.StyleMessageBox.Show(AlreVio.App.StrDict["strESDServerNotConnected"]);
            return false;
        }

        private static bool IsServiceAnswering(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            try
            {
                using (AlreVio.ESDWebService.ESDWebService service = new AlreVio.ESDWebService.ESDWebService())
                {
                    service.Url = url;
                    service.Timeout = CheckTimeout;
                    service.GetThumbnailsCount(0, ConfigReader.ProductLine);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
