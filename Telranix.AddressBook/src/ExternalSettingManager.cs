/*
 * Keeps string settings, each keyed by an application id and a key, in one in-memory list that is
 * read from and written to an XML file under the local application data folder. The static
 * constructor runs Load on first use, so the list starts with whatever the file held, or empty
 * when the file cannot be read. Set, Get and Remove work on the list only; nothing reaches the
 * file until Save is called. Lookups go through Find, which returns the first setting whose
 * application id and key both match.
 */
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;

using Telranix.AddressBook.Properties;
using System;

namespace Telranix.AddressBook
{
    /// <summary>
    /// All external app setting and queries go here.
    /// One point to manage whole reference and the saving and loading.
    /// 
    /// Current location is %LocalAppData%/$(CompanyName)/$(ProductName)/$(ExternalSettingFileName)
    /// </summary>
    [XmlInclude(typeof(ExternalSettings))]
    public static class ExternalSettingManager
    {
        public static readonly string StartupCultureKey = "StartupCulture";

        public static readonly ExternalSettingType StartupCultureKeyType = ExternalSettingType.String;
        
        /// <summary>
        /// Starts as an empty list so the manager works even when Load fails; a successful Load
        /// replaces the whole list.
        /// </summary>
        static private ExternalSettings _settings = new ExternalSettings();

        static private ExternalSettings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        static ExternalSettingManager()
        {
            Load();
        }

        // internal entry, app=app
        public static bool Set(string app, string key, ExternalSettingType type, object value)
        {
            // Only the String type is handled. An existing setting with a matching type gets its
            // value replaced. A mismatched type, or any other type, returns false and changes
            // nothing. A missing key is added as a new String setting. The as operator turns a
            // non-string value into null rather than throwing.
            bool success = false;

            try
            {
                ExternalSetting setting = Find(app, key);
                if (null != setting)
                {
                    if (setting.Type == type)
                    {
                        switch (type)
                        {
                            case (ExternalSettingType.String):
                                {
                                    // convert may occur exception, catch it
                                    setting.Value = value as string;
                                    success = true;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    switch (type)
                    {
                        case (ExternalSettingType.String):
                            {
                                // add new
                                ExternalSetting es = new ExternalSetting();
                                es.ApplicationID = app;
                                es.Type = ExternalSettingType.String;
                                es.Key = key;
                                es.Value = value as string;
                                // Reached only when Find found nothing, so Set never creates two
                                // entries for one application id and key.
                                Settings.Add(es);
                                success = true;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (InvalidCastException)
            {
                success = false;
            }

            return success;
        }

        // internal entry, app=app
        public static bool Get(string app, string key, out ExternalSettingType type, out object value)
        {
            // Returns false, with type Invalid and value null, when nothing matches, so callers
            // should check the result before using value.
            bool bValid = false;
            ExternalSetting setting = Find(app, key);
            if (null != setting)
            {
                type = setting.Type;
                value = setting.Value;
                bValid = true;
            }
            else
            {
                type = ExternalSettingType.Invalid;
                value = null;
            }

            return bValid;
        }
        
        // internal entry, app=app
        public static void Remove(string app, string key)
        {
            //find
            ExternalSetting es = Find(app, key);
            // For an unknown key Find returns null and List.Remove finds nothing, so nothing
            // happens; only the first match is removed.
            Settings.Remove(es);
        }

        private static ExternalSetting Find(string app, string key)
        {
            foreach (ExternalSetting es in Settings)
            {
                // string.Compare without options is case-sensitive and culture-aware; two null ids
                // also compare equal.
                if (string.Compare(app, es.ApplicationID) == 0 && string.Compare(key, es.Key) == 0)
                {
                    return es;
                }
            }

            return null;
        }

        private static bool DoesKeyExist(string app, string key)
        {
            return null != Find(app, key);
        }

        private static string ExternalSettingFilePath
        {
            get
            {
                // Builds LocalApplicationData\CompanyName\ProductName\ExternalSettingFileName from
                // the application settings; the folder is not created here.
                string localAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                localAppDataPath = Path.Combine(localAppDataPath, Properties.Settings.Default.CompanyName);
                localAppDataPath = Path.Combine(localAppDataPath, Properties.Settings.Default.ProductName);
                localAppDataPath = Path.Combine(localAppDataPath, Properties.Settings.Default.ExternalSettingFileName);
                return localAppDataPath;
            }
        }

        /// <summary>
        /// Any failure, such as a missing or malformed file, is swallowed and returns false. The
        /// current list is kept because Settings is replaced only after a full read.
        /// </summary>
        public static bool Load()
        {
            bool success = false;
            try
            {
                XmlSerializer XMLformat = new XmlSerializer(typeof(ExternalSettings));
                FileStream file = new FileStream(ExternalSettingFilePath, FileMode.Open);
                ExternalSettings settings = (ExternalSettings)XMLformat.Deserialize(file);
                file.Close();
                Settings = settings;
                success = true;
            }
            catch (Exception)
            {
            }
            return success;
        }

        /// <summary>
        /// Overwrites the file with the current list; any exception, including a missing folder, is
        /// swallowed and reported only as false.
        /// </summary>
        public static bool Save()
        {
            bool success = false;
            try
            {
                XmlSerializer XMLformat = new XmlSerializer(typeof(ExternalSettings));
                StreamWriter file = new StreamWriter(ExternalSettingFilePath);
                XMLformat.Serialize(file, Settings);
                file.Close();
                success = true;
            }
            catch (Exception)
            {
            }
            return success;
        }
    }

    /// <summary>
    /// A named list subclass, so the XML serializer has a concrete type for the whole collection.
    /// </summary>
    public class ExternalSettings : List<ExternalSetting>
    {
    }

    /// <summary>
    /// Every member is written as an XML attribute, and the value is kept as text whatever Type
    /// says.
    /// </summary>
    public class ExternalSetting
    {
        [XmlAttribute]
        public string ApplicationID
        {
            get { return _appID; }
            set { _appID = value; }
        }
        
        [XmlAttribute]
        public ExternalSettingType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        [XmlAttribute]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        [XmlAttribute]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        private string _appID;
        private ExternalSettingType _type;
        private string _key;
        private string _value;
    }
}
