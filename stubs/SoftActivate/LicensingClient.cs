// Stand-in for the SoftActivate licensing SDK's LicensingClient (not served): the client of the licence server,
// which cannot be had. It always refuses: BeginAcquireLicense reports, from a worker thread like the real
// client, an exception through OnLicensingException, and never completes, so no activation key is issued.
namespace SoftActivate.Licensing
{
    using System;
    using System.Threading;

    public class LicensingClient
    {
        private readonly string serverUrl;

        public LicensingClient(string serverUrl, KeyTemplate template, string licenseKey, string hardwareId, int productId)
        {
            this.serverUrl = serverUrl;
            HardwareId = hardwareId;
        }

        public event LicensingCompleteEventHandler OnLicensingComplete;
        public event LicensingExceptionEventHandler OnLicensingException;

        public string HardwareId { get; private set; }

        /// <summary>Never set: the server stand-in issues no activation key.</summary>
        public string ActivationKey { get; private set; }

        public void BeginAcquireLicense()
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                LicensingExceptionEventHandler handler = OnLicensingException;
                if (handler != null)
                {
                    handler(new Exception("The licensing server " + serverUrl + " refused the activation."));
                }
            });
        }
    }
}
