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

        private static string _session;

        /// <summary>
        /// Opens the usage log for this run: each later Log line carries the product and version
        /// given here.
        /// </summary>
        internal static void Start(
            ZenmezoUeProductID product, string version)
        {
            _session = product.ToString() + " " + version;
            Write("Start", "");
        }

        internal static void Log(
            ZenmezoUeEventType type, ZenmezoUeEvent evt, string message = null)
        {
            Write(type.ToString() + " " + evt.ToString(), message);
        }

        /// <summary>
        /// One line per event in UsageLog.txt of the program's data folder, once Start has opened
        /// the log for this run; before that, and when a write fails, nothing is kept.
        /// </summary>
        private static void Write(string what, string message)
        {
            if (_session == null)
            {
                return;
            }
            try
            {
                System.IO.File.AppendAllText(ConfigReader.GetAppDataFileName("UsageLog.txt"),
                    string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}{4}", DateTime.Now, _session, what, message, Environment.NewLine));
            }
            catch (Exception)
            {
            }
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
