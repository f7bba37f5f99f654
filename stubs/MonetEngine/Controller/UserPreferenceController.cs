// Stand-in for MonetEngine.Controller.UserPreferenceController: the engine's user preferences.
// They start from the machine's region (metric or not) and keep what the program sets for as long
// as it runs. The stand-in knows no product registration address.
using System.Globalization;
using MonetData.Enum;

namespace MonetEngine.Controller
{
    public partial class UserPreferenceController
    {
        private static readonly bool _metric = RegionInfo.CurrentRegion.IsMetric;

        public static bool ApplicationDesignerMode
        {
            get { return false; }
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
            get { return string.Empty; }
        }
    }
}
