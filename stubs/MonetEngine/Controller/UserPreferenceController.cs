// Stand-in for MonetEngine.Controller.UserPreferenceController: the engine's user preferences.
// They start from the machine's region (metric or not) and keep what the program sets for as long
// as it runs. The settings the engine reads from its installation are environment variables here:
// MONET_DESIGNER_MODE (1 = designer mode) and MONET_REGISTRATION_URL (the online registration's
// address, this machine by default).
using System;
using System.Globalization;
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

        public static string LastSaveAndOpenFolder { get; set; }

        public static string ReturnAddress { get; set; }

        public static string ProductRegistrationURL
        {
            get { return Environment.GetEnvironmentVariable("MONET_REGISTRATION_URL") ?? "http://localhost:8732/register"; }
        }
    }
}
