// Stand-in for MonetEngine.Controller.UserPreferenceController: the engine's user preferences.
// They start from the machine's region (metric or not); the folder and return address the program
// sets are kept for the user (MonetEngine\UserPreferences.xml in the local application data). The
// settings the engine reads from its installation are environment variables here:
// MONET_DESIGNER_MODE (1 = designer mode) and MONET_REGISTRATION_URL (the online registration's
// address, this machine by default).
using System;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using MonetData.Enum;

namespace MonetEngine.Controller
{
    public partial class UserPreferenceController
    {
        private static readonly bool _metric = RegionInfo.CurrentRegion.IsMetric;

        public static bool ApplicationDesignerMode
        {
            get { return Environment.GetEnvironmentVariable("MONET_DESIGNER_MODE") == "1"; }
        }

        public static PaperSizeType DefaultPaperSize
        {
            get { return _metric ? PaperSizeType.PAPER_SIZE_A4 : PaperSizeType.PAPER_SIZE_LETTER; }
        }

        public static MeasurementUnitType MeasurementUnit
        {
            get { return _metric ? MeasurementUnitType.centimeter : MeasurementUnitType.inch; }
        }

        public static string MeasurementLabel
        {
            get { return _metric ? "cm" : "in"; }
        }

        public static string LastSaveAndOpenFolder
        {
            get { return Read("LastSaveAndOpenFolder"); }
            set { Write("LastSaveAndOpenFolder", value); }
        }

        public static string ReturnAddress
        {
            get { return Read("ReturnAddress"); }
            set { Write("ReturnAddress", value); }
        }

        public static string ProductRegistrationURL
        {
            get { return Environment.GetEnvironmentVariable("MONET_REGISTRATION_URL") ?? "http://localhost:8732/register"; }
        }

        private static readonly string _store = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MonetEngine", "UserPreferences.xml");

        private static string Read(string name)
        {
            XElement value = File.Exists(_store) ? XElement.Load(_store).Element(name) : null;
            return value == null ? null : value.Value;
        }

        private static void Write(string name, string value)
        {
            XElement preferences = File.Exists(_store) ? XElement.Load(_store) : new XElement("UserPreferences");
            preferences.SetElementValue(name, value ?? string.Empty);
            Directory.CreateDirectory(Path.GetDirectoryName(_store));
            preferences.Save(_store);
        }
    }
}
