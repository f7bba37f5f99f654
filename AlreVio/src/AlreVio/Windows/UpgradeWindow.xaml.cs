/*
 * Dialog that takes a serial number, checks it locally, confirms a network request succeeds, and
 * then starts an asynchronous license acquisition. The licensing client's completion and failure
 * callbacks run off the UI thread and hop back through the Dispatcher. On success, the licence
 * key, activation key and hardware id go to App.SetLicenseProperties and the dialog closes with
 * DialogResult true; Cancel closes it with false. Until one of those paths sets allowClosing, a
 * window-message hook swallows WM_CLOSE and greys out the system menu's Close item.
 */
using System.Windows.Input;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Runtime.InteropServices;

namespace AlreVio.Windows
{
    /// <summary>
    /// Interaction logic for UpgradeWindow.xaml
    /// </summary>
    public partial class UpgradeWindow : Window
    {
        #region Operation
        /// <summary>
        /// constructor
        /// </summary>
        /// 
        public UpgradeWindow()
        {
            InitializeComponent();
            // The button caption is adjusted once loaded; in trial mode the XAML caption is kept.
            this.Loaded += UpgradeWindow_Loaded;
        }

        void UpgradeWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (!App.IsTrial)
            {
                btn_UseDemo.Content = App.StrDict["strUseCurrent"];
            }
        }

        /// <summary>
        /// check whether license is valid
        /// </summary>
        /// <param name="strLicenseKey">licese key</param>
        /// <returns>true if valid</returns>
        private bool ValidateLicense(string strLicenseKey)
        {
            // Any exception from building the template, parsing the key or querying its data is
            // caught below, so a malformed key yields false rather than throwing.
            bool bValid = false;
            try
            {
                SoftActivate.Licensing.KeyTemplate keyValidationTemplate = CreateLicenseKeyTemplate();
                SoftActivate.Licensing.KeyValidator keyValidator = new SoftActivate.Licensing.KeyValidator(keyValidationTemplate);
                keyValidator.SetKey(strLicenseKey);
                if (keyValidator.IsKeyValid())
                {
                    int productId = keyValidator.QueryIntKeyData("ProductId");
                    // A key must both pass the validator and carry one of these two ProductId
                    // values; a valid key with any other ProductId still returns false.
                    if(productId == 4476 || productId == 4477)
                    {
                        bValid = true;
                    }
                }
            }
            catch (Exception)
            {
                bValid = false;
            }

            return bValid;
        }

        /// <summary>
        /// Created in ActivateLicense and read again in OnLicensingComplete, so it must stay
        /// referenced until a callback fires.
        /// </summary>
        private SoftActivate.Licensing.LicensingClient licensingClient = null;
        private bool isActivated = false;
        private string licenseKey = null;
        private string hardwareId = null;
        private string activationKey = null;

        public string ActivationKey
        {
            get { return activationKey; }
        }

        /// <summary>
        /// Activate the license and installation
        /// </summary>
        /// <returns>true if activation was started</returns>
        public bool ActivateLicense()
        {            
            isActivated = false;
            // Upper-cased before validation, so lower-case input is checked the same way; this
            // same string is what gets stored on success.
            licenseKey = edtSN.Text.ToUpper();

            // The local check runs first, so an invalid key never causes a network request.
            if (!ValidateLicense(licenseKey))
            {
                StyleMessageBox.Show(App.StrDict["strInvalidSerialNumber"]);                
                return false;
            }

            System.Net.WebRequest req = null;
            try
            {
                // Connectivity probe only: the response is not used, and any failure creating the
                // request or getting a response shows a message, reports a diagnostic and aborts.
                req = System.Net.WebRequest.Create("http://licensing.example");
                System.Net.WebResponse resp = req.GetResponse();
            }
            catch (Exception)
            {
                StyleMessageBox.Show("You need to be connected to the Internet to upgrade your product. Please check your Internet connection and try again.");
                Welridex.CSReportError.ReportError("SoftActivate connection Diagnostic: No Internet Connection available");
                return false;
            }

            licensingClient = new SoftActivate.Licensing.LicensingClient("http://licensing.example/", CreateLicenseKeyTemplate(), licenseKey, null, 12345);
            licensingClient.OnLicensingException += new SoftActivate.Licensing.LicensingExceptionEventHandler(OnLicensingException);
            licensingClient.OnLicensingComplete += new SoftActivate.Licensing.LicensingCompleteEventHandler(OnLicensingComplete);
            // Returns at once; true means only that acquisition started. The window stays disabled
            // until OnLicensingExceptionUI re-enables it or OnLicensingCompleteUI closes it.
            licensingClient.BeginAcquireLicense();

            return true;
        }

        /// <summary>
        /// Raised on the licensing client's thread, so UI work is forwarded through
        /// Dispatcher.Invoke.
        /// </summary>
        private void OnLicensingException(Exception ex)
        {
            isActivated = false;
            this.Dispatcher.Invoke(new SoftActivate.Licensing.LicensingExceptionEventHandler(OnLicensingExceptionUI), ex);
        }

        private void OnLicensingExceptionUI(Exception ex)
        {
            StyleMessageBox.Show(App.StrDict["strInvalidSerialNumber"]);
            // Re-enables the window disabled in OnUpdateSerialNumber so the user can retry.
            this.IsEnabled = true;
        }

        private SoftActivate.Licensing.KeyTemplate CreateLicenseKeyTemplate()
        {
            // Used both for local validation and for the licensing client, so both read keys with
            // the same layout and the same "ProductId" field name.
            return new SoftActivate.Licensing.KeyTemplate(
                4, 
                5, 
                Telranix.PrintArtist.InterOp.ConfigReader.SAPublicKey,
                null,
                84,
                16,
                "ProductId");
        }

        private void OnLicensingComplete()
        {
            isActivated = true;
            // Copied from the client on its own thread before switching threads;
            // OnLicensingCompleteUI reads these fields.
            activationKey = licensingClient.ActivationKey;
            hardwareId = licensingClient.HardwareId;

            this.Dispatcher.Invoke(new SoftActivate.Licensing.LicensingCompleteEventHandler(OnLicensingCompleteUI));
        }

        private void OnLicensingCompleteUI()
        {            
            App.SetLicenseProperties(licenseKey, activationKey, hardwareId);            
            // Set before DialogResult, because setting DialogResult closes the window and
            // HwndSourceHook would otherwise swallow that WM_CLOSE.
            allowClosing = true;
            DialogResult = true;
        }
        #endregion

        private void OnUpdateSerialNumber(object sender, RoutedEventArgs e)
        {
            // Disabled for the whole attempt to block a second submission; it is re-enabled here
            // only when acquisition never started.
            this.IsEnabled = false;
            if(!ActivateLicense())
            {
                this.IsEnabled = true;
            }
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            // Same ordering as on success: the close that DialogResult triggers must not be
            // blocked by the hook.
            allowClosing = true;
            DialogResult = false;
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            Process.Start(Telranix.PrintArtist.InterOp.ConfigReader.UpgradeInfoUrl);
            e.Handled = true;
        }

        private void UpgradeNowCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The upgrade command is always available.
            e.CanExecute = true;
            e.Handled = true;
        }

        private void UpgradeNowCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Process.Start(Telranix.PrintArtist.InterOp.ConfigReader.UpgradeUrl);
            e.Handled = true;
        }

        private void btn_Unlock_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Marking the double click handled stops it routing further.
            e.Handled = true;
        }

        #region Fields

        #region Constants

        // used only internally
        private const uint MF_BYCOMMAND = 0x00000000;
        /// <summary>
        /// Passed alone to EnableMenuItem; since MF_BYCOMMAND is zero, SC_CLOSE is taken as a
        /// command id rather than a menu position.
        /// </summary>
        private const uint MF_GRAYED = 0x00000001;

        private const uint SC_CLOSE = 0xF060;

        private const int WM_SHOWWINDOW = 0x00000018;
        private const int WM_CLOSE = 0x10;
        #endregion // Constants

        #region Data

        /// <summary>
        /// False until the success or cancel path sets it; while false, the title-bar close button
        /// and Alt+F4 have no effect.
        /// </summary>
        private bool allowClosing;

        #endregion // Data

        #endregion // Fields

        #region Interop

        #region DLL imports

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        private static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

        #endregion // DLL imports
        #endregion // Interop

        #region Event overrides

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            // The window handle exists only from OnSourceInitialized onwards, so the hook is
            // attached here and not in the constructor.
            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;

            if (source != null)
            {
                // Add a hook to listen to window messages
                source.AddHook(this.HwndSourceHook);
            }
        }

        #endregion

        #region Private methods

        private IntPtr HwndSourceHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case WM_CLOSE:
                    {
                        if (allowClosing == false)
                        {
                            // Setting handled stops WPF's default processing, so the message never
                            // closes the window.
                            handled = true;
                        }
                        break;
                    }
                case WM_SHOWWINDOW:
                    {
                        // With bRevert false this returns the window's own editable copy of the
                        // system menu; the Close item is greyed again on each WM_SHOWWINDOW.
                        IntPtr hSysMenu = GetSystemMenu(hwnd, false);
                        if (hSysMenu != IntPtr.Zero)
                        {
                            /// disable close menu item
                            EnableMenuItem(hSysMenu, SC_CLOSE, MF_GRAYED);
                        }
                        break;
                    }
            }
            // Zero is returned for every message; for messages not marked handled WPF carries on
            // with its normal processing.
            return (IntPtr.Zero);
        }

        #endregion
    }
}
