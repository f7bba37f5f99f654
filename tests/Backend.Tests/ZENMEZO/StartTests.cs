using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using AlreVio;
using Telranix.PrintArtist.InterOp;
using Telranix.PrintArtist.Windows;
using Xunit;

namespace Backend.Tests.ZENMEZO
{
    /// <summary>
    /// The start of the main program that runs here: its settings file, the string table, the
    /// licence state without the serial-number helpers, and the PDF export.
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
                while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "013_AlreVio")))
                    dir = dir.Parent;
                Assert.NotNull(dir);
                return Path.Combine(dir.FullName, "013_AlreVio", "src");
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
        public void Shipped_settings_point_every_server_at_this_machine_and_ship_no_licence_key()
        {
            ConfigReader.SettingsFilePath = Path.Combine(SourceRoot, "AlreVio", "ZENMEZO.config.xml");

            Assert.Equal("", ConfigReader.SAPublicKey);
            Assert.Equal("http://localhost:8731/ESDWebService.asmx", ConfigReader.GetConfigValueString("Servers", "ESDWebService"));
            Assert.Equal("http://localhost:8731/contents/", ConfigReader.GetConfigValueString("Servers", "Thumbnails"));
            Assert.Equal("http://localhost:8732/", ConfigReader.GetConfigValueString("Servers", "Licensing"));
            foreach (string url in new[] { ConfigReader.UpgradeUrl, ConfigReader.UpgradeInfoUrl, ConfigReader.SupportUrl, ConfigReader.ProductSiteUrl })
                Assert.StartsWith("http://localhost:", url);
            Assert.Equal(15, ConfigReader.GetConfigValue("Developer", "PendingPackUpdate"));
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

        [Fact]
        public void Without_the_serial_number_helpers_the_program_runs_as_a_trial()
        {
            LicenseState.Resolve();

            Assert.True(LicenseState.IsTrial);
            Assert.True(LicenseState.IsSupportTrial);
            Assert.Equal("", LicenseState.GetSerialNumber());
        }

        private static byte[] Jpeg(int width, int height)
        {
            // SOI, an SOF0 segment with the size and three components, EOI: enough for the writer.
            return new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 0x00, 0x04, 0x00, 0x00,
                0xFF, 0xC0, 0x00, 0x11, 0x08, (byte)(height >> 8), (byte)height, (byte)(width >> 8), (byte)width, 0x03,
                1, 0x11, 0, 2, 0x11, 0, 3, 0x11, 0, 0xFF, 0xD9 };
        }

        [Fact]
        public void Pdf_export_writes_one_page_per_picture_with_a_valid_cross_reference()
        {
            string page1 = Path.Combine(_folder, "page_1.jpg");
            string page2 = Path.Combine(_folder, "page_2.jpg");
            File.WriteAllBytes(page1, Jpeg(816, 1056));
            File.WriteAllBytes(page2, Jpeg(96, 192));
            string pdf = Path.Combine(_folder, "out.pdf");

            PdfExporter.WriteJpegPages(pdf, new[] { page1, page2 }, 96);

            string text = Encoding.Latin1.GetString(File.ReadAllBytes(pdf));
            Assert.StartsWith("%PDF-1.4", text);
            Assert.Contains("/Count 2", text);
            Assert.Contains("/MediaBox [0 0 612 792]", text);
            Assert.Contains("/MediaBox [0 0 72 144]", text);
            Assert.EndsWith("%%EOF\n", text);
            // Each cross-reference entry points at the start of its object.
            int xref = int.Parse(Regex.Match(text, "startxref\\n(\\d+)").Groups[1].Value);
            MatchCollection entries = Regex.Matches(text.Substring(xref), "(\\d{10}) 00000 n");
            Assert.Equal(8, entries.Count);
            for (int i = 0; i < entries.Count; i++)
                Assert.StartsWith((i + 1) + " 0 obj", text.Substring(int.Parse(entries[i].Groups[1].Value)));
        }

        [Fact]
        public void Pdf_export_refuses_what_is_no_jpeg_and_an_empty_page_list()
        {
            int w, h, c;
            Assert.False(PdfExporter.ReadJpegSize(Encoding.ASCII.GetBytes("GIF89a...."), out w, out h, out c));
            Assert.True(PdfExporter.ReadJpegSize(Jpeg(10, 20), out w, out h, out c));
            Assert.Equal((10, 20, 3), (w, h, c));

            string notJpeg = Path.Combine(_folder, "x.jpg");
            File.WriteAllText(notJpeg, "not a picture");
            Assert.Throws<InvalidDataException>(() => PdfExporter.WriteJpegPages(Path.Combine(_folder, "a.pdf"), new[] { notJpeg }, 96));
            Assert.Throws<ArgumentException>(() => PdfExporter.WriteJpegPages(Path.Combine(_folder, "b.pdf"), new string[0], 96));
        }
    }
}
