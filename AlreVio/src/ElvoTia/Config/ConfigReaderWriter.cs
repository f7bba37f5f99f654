using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ProgramInt
{
    /// <summary>
    /// The system configuration file (HCS.config in fileDir): one line per setting, "Name=value"
    /// with a setting of several values separated by '|'. A setting missing from the file, or a
    /// missing file, reads as its default, and the default is written back so the file is
    /// complete from then on. The program's other data files are kept in the same folder.
    /// </summary>
    public static class ConfigReaderWriter
    {
        public enum ConfigurationDataTypes
        {
            EnableManualControls,
        }

        private static readonly Dictionary<ConfigurationDataTypes, List<string>> Defaults = new Dictionary<ConfigurationDataTypes, List<string>>
        {
            { ConfigurationDataTypes.EnableManualControls, new List<string> { "False" } },
        };

        /// <summary>Folder of the configuration file and of the program's other data files.</summary>
        public static string fileDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "HCS");

        private static string ConfigFile => Path.Combine(fileDir, "HCS.config");

        private static readonly object FileLock = new object();

        public static List<string> ReadSysConfig(ConfigurationDataTypes type)
        {
            lock (FileLock)
            {
                var config = ReadAll();
                if (!config.ContainsKey(type))
                {
                    config[type] = new List<string>(Defaults[type]);
                    WriteAll(config);
                }
                return new List<string>(config[type]);
            }
        }

        public static void WriteSysConfig(ConfigurationDataTypes type, List<string> values)
        {
            lock (FileLock)
            {
                var config = ReadAll();
                config[type] = new List<string>(values);
                WriteAll(config);
            }
        }

        private static Dictionary<ConfigurationDataTypes, List<string>> ReadAll()
        {
            var config = new Dictionary<ConfigurationDataTypes, List<string>>();
            if (!File.Exists(ConfigFile)) return config;
            foreach (var line in File.ReadAllLines(ConfigFile))
            {
                int separator = line.IndexOf('=');
                if (separator < 0) continue;
                if (!Enum.TryParse(line.Substring(0, separator).Trim(), out ConfigurationDataTypes type)) continue;
                string value = line.Substring(separator + 1);
                config[type] = value.Split('|').ToList();
            }
            return config;
        }

        private static void WriteAll(Dictionary<ConfigurationDataTypes, List<string>> config)
        {
            Directory.CreateDirectory(fileDir);
            var lines = config.OrderBy(x => x.Key).Select(x => x.Key + "=" + string.Join("|", x.Value));
            File.WriteAllLines(ConfigFile, lines);
        }
    }
}
