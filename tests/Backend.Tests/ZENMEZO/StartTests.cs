using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Telranix.PrintArtist.InterOp;
using Xunit;

namespace Backend.Tests.ZENMEZO
{
    /// <summary>
    /// The start of the main program that runs here: its settings file and the string table.
    /// </summary>
    [Collection("ZENMEZO ConfigReader")]
    public class StartTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "StartTests_" + Guid.NewGuid().ToString("N"));
        private readonly string _savedSettingsPath = ConfigReader.SettingsFilePath;

        public StartTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            ConfigReader.SettingsFilePath = _savedSettingsPath;
            Directory.Delete(_folder, true);
        }

        private static string SourceRoot
        {
            get
            {
                DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
                while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "AlreVio")))
                    dir = dir.Parent;
                Assert.NotNull(dir);
                return Path.Combine(dir.FullName, "AlreVio", "src");
            }
        }

        private void UseSettings(string keys)
        {
            string path = Path.Combine(_folder, "ZENMEZO.config.xml");
            File.WriteAllText(path, "<Configuration>" + keys.Replace("{data}", _folder) + "</Configuration>");
            ConfigReader.SettingsFilePath = path;
        }

        [Fact]
        public void ConfigReader_reads_typed_values_keys_and_folders_from_its_settings_file()
        {
            UseSettings(
                "<Key name='Developer'><Value name='PendingPackUpdate' type='dword'>7</Value><Value name='ProductID' type='dword'>4476</Value></Key>" +
                "<Key name='Settings'><Value name='Edition'>DeluxeESD</Value><Value name='PaperSize'>A4</Value><Value name='Locale'>en-GB</Value>" +
                "<Value name='DataPath'>{data}</Value></Key>" +
                "<Key name='CardPacks'><Value name='p1'>Spring</Value><Value name='more' type='multi'><Item>Summer</Item><Item>Fall</Item></Value></Key>" +
                "<Key name='Event Planner\\Installer'><Value name='InstallPath'>C:\\Planner</Value></Key>");

            Assert.Equal(7, ConfigReader.GetConfigValue("Developer", "PendingPackUpdate"));
            Assert.Equal(4476, ConfigReader.ProductID);
            Assert.Equal(new[] { "Spring", "Summer", "Fall" }, ConfigReader.GetConfigStringArray(ConfigReader.CardPacksRegSubKey));
            Assert.Equal("C:\\Planner", ConfigReader.GetConfigValue(@"Event Planner\Installer", "InstallPath"));
            Assert.True(ConfigReader.IsZENMEZODlxESD);
            Assert.False(ConfigReader.IsZENMEZODlx || ConfigReader.IsZENMEZOSelect || ConfigReader.IsZENMEZOStdESD);
            Assert.True(ConfigReader.PaperSizeIsA4());
            Assert.Equal(Path.Combine(_folder, "Layouts", "en-GB"), ConfigReader.GetAppDataLayoutsLocaleFolder());
            string updates = ConfigReader.GetContentTreeSubFolder("Updates");
            Assert.True(Directory.Exists(updates));
            Assert.Equal(ConfigReader.GetContentTreeUpdatesFolder(), updates);
        }

        [Fact]
        public void ConfigReader_takes_its_defaults_without_a_file_or_from_a_damaged_one()
        {
            ConfigReader.SettingsFilePath = Path.Combine(_folder, "missing.xml");
            Assert.Null(ConfigReader.GetConfigValue("Developer", "PendingPackUpdate"));
            Assert.Null(ConfigReader.GetConfigStringArray(ConfigReader.CardPacksRegSubKey));
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory, ConfigReader.GetConfigValue(ConfigReader.RootKey));
            Assert.Equal("en-US", ConfigReader.LocaleString);
            Assert.False(ConfigReader.PaperSizeIsA4());

            File.WriteAllText(Path.Combine(_folder, "bad.xml"), "<Configuration><Key name='Settings'>");
            ConfigReader.SettingsFilePath = Path.Combine(_folder, "bad.xml");
            Assert.Equal("Standard", ConfigReader.Edition);
            Assert.Equal(0, ConfigReader.ProductID);
        }

        [Fact]
        public void Every_string_key_the_code_reads_is_in_the_string_table()
        {
            string root = SourceRoot;
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            XDocument table = XDocument.Load(Path.Combine(root, "AlreVio", "Strings", "StringTable.xaml"));
            Dictionary<string, string> texts = table.Root.Elements().ToDictionary(e => (string)e.Attribute(x + "Key"), e => e.Value);

            var used = Directory.EnumerateFiles(root, "*.*", SearchOption.AllDirectories)
                .Where(f => (f.EndsWith(".cs") || f.EndsWith(".xaml")) && !f.Contains("ElvoTia") && !f.Contains("HotCopy_Shell"))
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), "StrDict\\[\"([^\"]*)\"\\]").Cast<Match>().Select(m => m.Groups[1].Value))
                .Distinct().ToList();

            Assert.NotEmpty(used);
            Assert.Equal(new string[0], used.Where(k => !texts.ContainsKey(k) || string.IsNullOrWhiteSpace(texts[k])).ToArray());
            // File dialog filters come in description|pattern pairs.
            Assert.All(texts.Where(t => t.Key.EndsWith("FileList")), t => Assert.True(t.Value.Split('|').Length % 2 == 0, t.Key));
        }
    }
}
