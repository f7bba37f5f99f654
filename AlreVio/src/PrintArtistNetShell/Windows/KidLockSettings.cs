using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace PrintArtistNetShell.Windows
{
    /// <summary>
    /// The kid lock password (with its reminder phrase), the kid stuff switch and the content
    /// categories switched off, kept in a small XML file in the user's application data folder.
    /// </summary>
    public class KidLockSettings
    {
        private static KidLockSettings _current;

        /// <summary>
        /// The file the settings live in; tests may point it elsewhere (the loaded settings are
        /// then read again).
        /// </summary>
        public static string FilePath
        {
            get
            {
                if (_filePath == null)
                {
                    _filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZENMEZO", "KidLock.xml");
                }
                return _filePath;
            }
            set
            {
                _filePath = value;
                _current = null;
            }
        }
        private static string _filePath;

        /// <summary>
        /// The settings of this user, read from FilePath on first use.
        /// </summary>
        public static KidLockSettings Current
        {
            get
            {
                if (_current == null)
                {
                    _current = Load(FilePath);
                }
                return _current;
            }
        }

        public string Password { get; set; }
        public string Reminder { get; set; }
        public bool KidStuffOn { get; set; }

        private readonly HashSet<string> _disabledCategories = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public bool IsLocked
        {
            get { return !string.IsNullOrEmpty(Password); }
        }

        public IEnumerable<string> DisabledCategories
        {
            get { return _disabledCategories; }
        }

        public void SetCategoryOn(string category, bool on)
        {
            if (on)
            {
                _disabledCategories.Remove(category);
            }
            else
            {
                _disabledCategories.Add(category);
            }
        }

        /// <summary>
        /// A category path such as "Other Project\3D Projects" is on unless the path itself or
        /// one of the categories above it is switched off.
        /// </summary>
        public bool IsCategoryOn(string categoryNameOrPath)
        {
            if (string.IsNullOrEmpty(categoryNameOrPath))
            {
                return true;
            }

            string path = null;
            foreach (string part in categoryNameOrPath.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                path = path == null ? part : path + "\\" + part;
                if (_disabledCategories.Contains(path))
                {
                    return false;
                }
            }
            return true;
        }

        public static KidLockSettings Load(string filePath)
        {
            KidLockSettings settings = new KidLockSettings();
            if (File.Exists(filePath))
            {
                try
                {
                    XElement root = XElement.Load(filePath);
                    settings.Password = (string)root.Element("Password");
                    settings.Reminder = (string)root.Element("Reminder");
                    settings.KidStuffOn = (bool?)root.Element("KidStuffOn") ?? false;
                    foreach (XElement category in root.Elements("DisabledCategory"))
                    {
                        settings._disabledCategories.Add(category.Value);
                    }
                }
                catch (System.Xml.XmlException)
                {
                    // A damaged file counts as no settings.
                }
            }
            return settings;
        }

        public void Save()
        {
            string dir = Path.GetDirectoryName(FilePath);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }

            XElement root = new XElement("KidLock",
                new XElement("Password", Password ?? ""),
                new XElement("Reminder", Reminder ?? ""),
                new XElement("KidStuffOn", KidStuffOn),
                _disabledCategories.OrderBy(c => c).Select(c => new XElement("DisabledCategory", c)));
            root.Save(FilePath);
        }
    }
}
