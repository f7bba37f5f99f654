using System;
using System.Linq;
using Microsoft.Win32;
using Telranix.PrintArtist.InterOp;

namespace AlreVio.ZenmezoUserExperience
{
    internal static class ZENMEZOUserExperience
    {
        private static bool _isEnabled = false;
        /// <summary>
        /// Changing the value through this setter only ever stores false, so the flag never becomes
        /// true through it.
        /// </summary>
        internal static bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = false;
                }
            }
        }

        internal static void Start(
            ZenmezoUeProductID product, string version)
        {
 
        }

        internal static void Log(
            ZenmezoUeEventType type, ZenmezoUeEvent evt, string message)
        {
  
        }

        #region user experience
        /// <summary>
        /// Reads the per-user flag. If it is missing, the default is taken from the Settings config
        /// and written back to the current user as a DWord, so later reads find the user value. Any
        /// failure returns false.
        /// </summary>
        private static bool GetIsUserExpEnabled()
        {
            bool value = false;
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(
                    ConfigReader.ConfigRoot, false))
                {
                    if (key != null && key.GetValue(ConfigReader.UserExpEnabledKey) != null)
                    {
                        // Read HKCU flag
                        value = Convert.ToBoolean(key.GetValue(ConfigReader.UserExpEnabledKey));
                    }
                    else
                    {
                        // If there's no HKCU value, read default setting from config
                        bool defEnabled = false;
                        object defFlag = ConfigReader.GetConfigValue(
                            "Settings",
                            ConfigReader.UserExperienceKey);
                        if (defFlag != null)
                        {
                            defEnabled = Convert.ToBoolean(defFlag);
                        }

                        // Write value back to HKCU
                        using (RegistryKey userKey = Registry.CurrentUser.CreateSubKey(
                            ConfigReader.ConfigRoot))
                        {
                            if (userKey != null)
                            {
                                userKey.SetValue(
                                    ConfigReader.UserExpEnabledKey, defEnabled, RegistryValueKind.DWord);
                            }
                        }

                        value = defEnabled;
                    }
                }
            }
            catch (Exception)
            {
            }
            return value;
        }

        private static void SetIsUserExpEnabled(bool isEnabled)
        {
        }
        #endregion
    }
}
