using System;
using Microsoft.Win32;
using Telranix.PrintArtist.InterOp;

namespace AlreVio
{
    /// <summary>
    /// The licence state the program starts with, as the serial-number resolvers report it. The
    /// resolvers fail closed: without their helper DLLs (or on any failure) the program runs as a
    /// trial with trial support on.
    /// </summary>
    public static class LicenseState
    {
        private static bool _isTrial = true;
        private static bool _isSupportTrial = true;

        public static bool IsTrial
        {
            get { return _isTrial; }
        }

        public static bool IsSupportTrial
        {
            get { return _isSupportTrial; }
        }

        /// <summary>
        /// Gives both resolvers the registry root (SNResolverV3 throws from every member without
        /// it; the content loader asks it for the trial state) and reads the state through
        /// ProductManager.
        /// </summary>
        public static void Resolve()
        {
            SNResolverV3.Instance.SetRegistryRoot(ConfigReader.ConfigRoot);
            SNResolverV4.Instance.SetRegistryRoot(ConfigReader.ConfigRoot);
            SNResolverV4.Instance.AddPossibleSerialID(ConfigReader.SerialID);
            try
            {
                _isSupportTrial = SNv4.IsSupportTrial;
                _isTrial = ProductManager.IsTrialVersion();
            }
            catch (Exception)
            {
                _isSupportTrial = true;
                _isTrial = true;
            }
        }

        /// <summary>
        /// The serial number the resolver holds; empty when there is none.
        /// </summary>
        public static string GetSerialNumber()
        {
            try
            {
                return SNResolverV4.Instance.GetValidSn();
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Keeps what an activation returned: the serial number goes to the resolver (it stands
        /// only if the resolver's helper accepts it) and the three values are stored for the user
        /// under ConfigRoot\License. The trial state is read again at the next start.
        /// </summary>
        public static void SetLicenseProperties(string licenseKey, string activationKey, string hardwareId)
        {
            try
            {
                SNResolverV4.Instance.SetSn(licenseKey);
            }
            catch (Exception)
            {
            }

            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ConfigReader.ConfigRoot + @"\License"))
                {
                    if (key != null)
                    {
                        key.SetValue("LicenseKey", licenseKey ?? "");
                        key.SetValue("ActivationKey", activationKey ?? "");
                        key.SetValue("HardwareId", hardwareId ?? "");
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
