using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using Microsoft.Win32;

namespace Telranix.PrintArtist.InterOp
{
    /// <summary>
    /// The installation's settings. Values are read from the settings file shipped beside the exe
    /// (ZENMEZO.config.xml: keys holding named values, as the registry would); a value present
    /// under HKLM\ConfigRoot\key overrides the file's. On any failure the defaults below apply.
    /// The program's own data (content tree, downloaded content, thumbnails, stores) lives in
    /// %LocalAppData%\ZENMEZO unless the file names another folder.
    /// </summary>
    public static partial class ConfigReader
    {
        public const string SettingsFileName = "ZENMEZO.config.xml";

        #region Keys

        public const string ConfigRoot = @"Software\ZENMEZO";
        public const string DeveloperSubKey = "Developer";
        public const string ProductLineKey = "ProductLine";
        public const string CardPacksRegSubKey = "CardPacks";
        public const string UserExperienceKey = "UserExperience";
        public const string UserExpEnabledKey = "UserExpEnabled";
        public const string RootKey = "InstallPath";
        public const string GraphicsKey = "GraphicsPath";
        public const string TemplatesKey = "TemplatesPath";
        public const string CardPackRelativePath = @"CardPacks\";

        public const string LayoutDatabaseName = "Layout.cti";
        public const string BlankLayoutDatabaseName = "BlankLayout.cti";
        public const string GraphicDatabaseName = "Graphic.cti";
        public const string QuoteDatabaseName = "Quote.cti";

        #endregion

        #region Settings file

        private static string _settingsFilePath;
        private static Dictionary<string, Dictionary<string, object>> _settings;
        private static readonly object _lock = new object();

        /// <summary>
        /// The settings file read; by default the one beside the exe. Setting it drops what was
        /// read, so the next value comes from the new file.
        /// </summary>
        public static string SettingsFilePath
        {
            get
            {
                if (_settingsFilePath == null)
                {
                    _settingsFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SettingsFileName);
                }
                return _settingsFilePath;
            }
            set
            {
                lock (_lock)
                {
                    _settingsFilePath = value;
                    _settings = null;
                }
            }
        }

        /// <summary>
        /// key name (as the registry sub key under ConfigRoot, "" for the root) -> value name -> value.
        /// A value's type attribute gives "dword" (int), "multi" (string[] of its Item children)
        /// or string.
        /// </summary>
        private static Dictionary<string, Dictionary<string, object>> Settings
        {
            get
            {
                lock (_lock)
                {
                    if (_settings == null)
                    {
                        _settings = LoadSettings(SettingsFilePath);
                    }
                    return _settings;
                }
            }
        }

        private static Dictionary<string, Dictionary<string, object>> LoadSettings(string path)
        {
            var settings = new Dictionary<string, Dictionary<string, object>>(StringComparer.OrdinalIgnoreCase);
            try
            {
                if (!File.Exists(path))
                {
                    return settings;
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                foreach (XmlNode keyNode in doc.DocumentElement.SelectNodes("Key"))
                {
                    string keyName = NormalizeKey(GetAttribute(keyNode, "name"));
                    Dictionary<string, object> values;
                    if (!settings.TryGetValue(keyName, out values))
                    {
                        values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                        settings[keyName] = values;
                    }

                    foreach (XmlNode valueNode in keyNode.SelectNodes("Value"))
                    {
                        string name = GetAttribute(valueNode, "name");
                        string type = GetAttribute(valueNode, "type").ToLowerInvariant();
                        if (type == "dword")
                        {
                            int number;
                            if (int.TryParse(valueNode.InnerText.Trim(), out number))
                            {
                                values[name] = number;
                            }
                        }
                        else if (type == "multi")
                        {
                            List<string> items = new List<string>();
                            foreach (XmlNode item in valueNode.SelectNodes("Item"))
                            {
                                items.Add(item.InnerText);
                            }
                            values[name] = items.ToArray();
                        }
                        else
                        {
                            values[name] = valueNode.InnerText;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A damaged file counts as no file: every value takes its default.
            }
            return settings;
        }

        private static string GetAttribute(XmlNode node, string name)
        {
            XmlAttribute attr = node.Attributes[name];
            return attr == null ? "" : attr.Value;
        }

        private static string NormalizeKey(string key)
        {
            return (key ?? "").Trim('\\');
        }

        private static object GetFileValue(string subKey, string valueName)
        {
            Dictionary<string, object> values;
            object value;
            if (Settings.TryGetValue(NormalizeKey(subKey), out values) && values.TryGetValue(valueName, out value))
            {
                return value;
            }
            return null;
        }

        private static RegistryKey OpenMachineKey(string subKey)
        {
            string path = string.IsNullOrEmpty(NormalizeKey(subKey)) ? ConfigRoot : ConfigRoot + @"\" + NormalizeKey(subKey);
            return Registry.LocalMachine.OpenSubKey(path, false);
        }

        #endregion

        #region Values

        /// <summary>
        /// A value of the configuration's root key; the paths the code reads there default to the
        /// folders of the installation.
        /// </summary>
        public static object GetConfigValue(string valueName)
        {
            object value = GetConfigValue("", valueName);
            if (value == null || (value is string && ((string)value).Length == 0))
            {
                if (valueName == RootKey)
                {
                    value = AppDomain.CurrentDomain.BaseDirectory;
                }
                else if (valueName == GraphicsKey)
                {
                    value = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Graphics") + @"\";
                }
                else if (valueName == TemplatesKey)
                {
                    value = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates");
                }
            }
            return value;
        }

        /// <summary>
        /// The value under ConfigRoot\subKey: the registry's when it has one, else the settings
        /// file's; null when neither has it.
        /// </summary>
        public static object GetConfigValue(string subKey, string valueName)
        {
            try
            {
                using (RegistryKey key = OpenMachineKey(subKey))
                {
                    if (key != null)
                    {
                        object value = key.GetValue(valueName);
                        if (value != null)
                        {
                            return value;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // No registry (or no access): the settings file answers.
            }
            return GetFileValue(subKey, valueName);
        }

        public static string GetConfigValueString(string subKey, string valueName)
        {
            object value = GetConfigValue(subKey, valueName);
            if (value is string[])
            {
                return string.Join(" ", (string[])value);
            }
            return value == null ? null : value.ToString();
        }

        /// <summary>
        /// The data of every value under ConfigRoot\subKey (the registry's key when present, else
        /// the file's: its values in order, a multi value giving its items); null when neither has
        /// the key.
        /// </summary>
        public static string[] GetConfigStringArray(string subKey)
        {
            try
            {
                using (RegistryKey key = OpenMachineKey(subKey))
                {
                    if (key != null)
                    {
                        List<string> list = new List<string>();
                        foreach (string name in key.GetValueNames())
                        {
                            AddValue(list, key.GetValue(name));
                        }
                        return list.ToArray();
                    }
                }
            }
            catch (Exception)
            {
            }

            Dictionary<string, object> values;
            if (!Settings.TryGetValue(NormalizeKey(subKey), out values))
            {
                return null;
            }
            List<string> result = new List<string>();
            foreach (object value in values.Values)
            {
                AddValue(result, value);
            }
            return result.ToArray();
        }

        private static void AddValue(List<string> list, object value)
        {
            if (value is string[])
            {
                list.AddRange((string[])value);
            }
            else if (value != null && value.ToString().Length > 0)
            {
                list.Add(value.ToString());
            }
        }

        private static string GetString(string subKey, string valueName, string defaultValue)
        {
            string value = GetConfigValueString(subKey, valueName);
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        private static int GetInt(string subKey, string valueName, int defaultValue)
        {
            int number;
            object value = GetConfigValue(subKey, valueName);
            if (value is int)
            {
                return (int)value;
            }
            if (value != null && int.TryParse(value.ToString(), out number))
            {
                return number;
            }
            return defaultValue;
        }

        private static bool GetBool(string subKey, string valueName, bool defaultValue)
        {
            object value = GetConfigValue(subKey, valueName);
            if (value is int)
            {
                return (int)value != 0;
            }
            bool flag;
            if (value != null && bool.TryParse(value.ToString(), out flag))
            {
                return flag;
            }
            return defaultValue;
        }

        #endregion

        #region Product

        public static int ProductID
        {
            get { return GetInt(DeveloperSubKey, "ProductID", 0); }
        }

        public static string ProductLine
        {
            get { return GetString(DeveloperSubKey, ProductLineKey, "ZENMEZO"); }
        }

        public static string SerialID
        {
            get { return GetString(DeveloperSubKey, "SerialID", ""); }
        }

        /// <summary>
        /// The licence public key is not shipped: the file leaves it empty.
        /// </summary>
        public static string SAPublicKey
        {
            get { return GetString("Licensing", "SAPublicKey", ""); }
        }

        /// <summary>
        /// The edition installed: Standard, Deluxe, DeluxeUK, DeluxeESD, StandardESD, ExpressESD
        /// or Select.
        /// </summary>
        public static string Edition
        {
            get { return GetString("Settings", "Edition", "Standard"); }
        }

        public static bool IsZENMEZODlx
        {
            get { return string.Equals(Edition, "Deluxe", StringComparison.OrdinalIgnoreCase); }
        }

        public static bool IsZENMEZODlxUK
        {
            get { return string.Equals(Edition, "DeluxeUK", StringComparison.OrdinalIgnoreCase); }
        }

        public static bool IsZENMEZODlxESD
        {
            get { return string.Equals(Edition, "DeluxeESD", StringComparison.OrdinalIgnoreCase); }
        }

        public static bool IsZENMEZOStdESD
        {
            get { return string.Equals(Edition, "StandardESD", StringComparison.OrdinalIgnoreCase); }
        }

        public static bool IsZENMEZOExpressESD
        {
            get { return string.Equals(Edition, "ExpressESD", StringComparison.OrdinalIgnoreCase); }
        }

        public static bool IsZENMEZOSelect
        {
            get { return string.Equals(Edition, "Select", StringComparison.OrdinalIgnoreCase); }
        }

        public static bool IsPhotoPowerEnabled
        {
            get { return GetBool("Settings", "PhotoPower", true); }
        }

        public static string LocaleString
        {
            get { return GetString("Settings", "Locale", "en-US"); }
        }

        public static bool PaperSizeIsA4()
        {
            return string.Equals(GetString("Settings", "PaperSize", "Letter"), "A4", StringComparison.OrdinalIgnoreCase);
        }

        public static string KidLockKeyword
        {
            get { return GetString("Keywords", "KidLock", "'Kid Lock'"); }
        }

        public static string KidStuffKeyWord
        {
            get { return GetString("Keywords", "KidStuff", "'Kid Stuff'"); }
        }

        public static string NewFor2011Keyword
        {
            get { return GetString("Keywords", "NewFor2011", "'New for 2011'"); }
        }

        public static string UpgradeUrl
        {
            get { return GetString("Servers", "Upgrade", "http://localhost:8732/upgrade"); }
        }

        public static string UpgradeInfoUrl
        {
            get { return GetString("Servers", "UpgradeInfo", "http://localhost:8732/upgradeinfo"); }
        }

        public static string SupportUrl
        {
            get { return GetString("Servers", "Support", "http://localhost:8732/support"); }
        }

        /// <summary>
        /// The product's web site (the "online" menu item and logos).
        /// </summary>
        public static string ProductSiteUrl
        {
            get { return GetString("Servers", "ProductSite", "http://localhost:8732/"); }
        }

        /// <summary>
        /// The help files beside the exe unless the settings name others: the program's help (by
        /// topic), the note-writing guide, the tutorial and the user manual.
        /// </summary>
        public static string HelpFile
        {
            get { return GetInstallFile("HelpFile", "ZENMEZO.chm"); }
        }

        public static string NotesHelpFile
        {
            get { return GetInstallFile("NotesHelpFile", "Notes.chm"); }
        }

        public static string TutorialHelpFile
        {
            get { return GetInstallFile("TutorialHelpFile", "Tutorial.chm"); }
        }

        public static string ManualFile
        {
            get { return GetInstallFile("ManualFile", "ZENMEZO Manual.pdf"); }
        }

        private static string GetInstallFile(string valueName, string defaultName)
        {
            return Path.Combine((string)GetConfigValue(RootKey), GetString("Settings", valueName, defaultName));
        }

        /// <summary>
        /// The graphics archives the shape and photo-frame pickers list (the graphic catalogue's
        /// items stored in an archive of that name).
        /// </summary>
        public static string BasicShapesFile
        {
            get { return GetString("Settings", "BasicShapesFile", Path.Combine((string)GetConfigValue(GraphicsKey), "Basic Shapes.aex")); }
        }

        public static string PhotoFramesFile
        {
            get { return GetString("Settings", "PhotoFramesFile", Path.Combine((string)GetConfigValue(GraphicsKey), "Photo Frames.aex")); }
        }

        public static string GetAboutProduct()
        {
            return string.Format("About {0}", AssemblyTitle);
        }

        #endregion

        #region Machine

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private class MEMORYSTATUSEX
        {
            public uint dwLength = (uint)Marshal.SizeOf(typeof(MEMORYSTATUSEX));
            public uint dwMemoryLoad;
            public ulong ullTotalPhys;
            public ulong ullAvailPhys;
            public ulong ullTotalPageFile;
            public ulong ullAvailPageFile;
            public ulong ullTotalVirtual;
            public ulong ullAvailVirtual;
            public ulong ullAvailExtendedVirtual;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GlobalMemoryStatusEx([In, Out] MEMORYSTATUSEX lpBuffer);

        /// <summary>
        /// True on a machine with less physical memory than the settings' LessMemoryMB (1024 by
        /// default); false when it can't be told.
        /// </summary>
        public static bool IsLessMemory
        {
            get
            {
                try
                {
                    MEMORYSTATUSEX status = new MEMORYSTATUSEX();
                    if (GlobalMemoryStatusEx(status))
                    {
                        return status.ullTotalPhys < (ulong)GetInt("Settings", "LessMemoryMB", 1024) * 1024UL * 1024UL;
                    }
                }
                catch (Exception)
                {
                }
                return false;
            }
        }

        /// <summary>
        /// Windows Media Player 10 or later, from its registered version.
        /// </summary>
        public static bool IsWMP10Installed()
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\MediaPlayer\PlayerUpgrade", false))
                {
                    string version = key == null ? null : key.GetValue("PlayerVersion") as string;
                    if (!string.IsNullOrEmpty(version))
                    {
                        int major;
                        return int.TryParse(version.Split(',', '.')[0], out major) && major >= 10;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        #endregion

        #region Folders

        /// <summary>
        /// The program's data folder (settings DataPath, else %LocalAppData%\ZENMEZO), created when
        /// missing.
        /// </summary>
        public static string GetAppDataFolder()
        {
            string folder = GetString("Settings", "DataPath", null);
            if (folder == null)
            {
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ZENMEZO");
            }
            return EnsureFolder(folder);
        }

        private static string EnsureFolder(string folder)
        {
            try
            {
                Directory.CreateDirectory(folder);
            }
            catch (Exception)
            {
            }
            return folder;
        }

        public static string GetAppDataFileName(string fileName)
        {
            return Path.Combine(GetAppDataFolder(), fileName);
        }

        public static string GetAppDataGraphicFolder()
        {
            return Path.Combine(GetAppDataFolder(), "Graphics");
        }

        public static string GetAppDataLayoutsFolder()
        {
            return Path.Combine(GetAppDataFolder(), "Layouts");
        }

        public static string GetAppDataLayoutsLocaleFolder()
        {
            return Path.Combine(GetAppDataLayoutsFolder(), LocaleString);
        }

        public static string GetAppDataThumbnailFolder()
        {
            return Path.Combine(GetAppDataFolder(), "Thumbnails");
        }

        /// <summary>
        /// The user's copy of the content catalogues (settings ContentTreePath, else ContentTree
        /// under the data folder), created when missing.
        /// </summary>
        public static string GetContentTreePath()
        {
            string folder = GetString("Settings", "ContentTreePath", null);
            if (folder == null)
            {
                folder = Path.Combine(GetAppDataFolder(), "ContentTree");
            }
            return EnsureFolder(folder);
        }

        /// <summary>
        /// A folder of the content tree, created when missing (the loaders write into it).
        /// </summary>
        public static string GetContentTreeSubFolder(string name)
        {
            return EnsureFolder(Path.Combine(GetContentTreePath(), name));
        }

        public static string GetContentTreeUpdatesFolder()
        {
            return Path.Combine(GetContentTreePath(), "Updates");
        }

        #endregion

        #region AssemblyInfo

        public static string AssemblyTitle
        {
            get
            {
                string title = "";
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                        title = titleAttribute.Title;
                }
                return title;
            }
        }

        public static string AssemblyConfiguration
        {
            get
            {
                string configuration = "";
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyConfigurationAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyConfigurationAttribute configurationAttributes = (AssemblyConfigurationAttribute)attributes[0];
                    if (configurationAttributes.Configuration != "")
                        configuration = configurationAttributes.Configuration;
                }
                return configuration;
            }
        }

        public static string GetProductVersionStringFromAssemblyInfo()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        #endregion
    }
}
