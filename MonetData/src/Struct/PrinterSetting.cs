/*
 * Mirrors printer configuration as plain properties: two int pointer fields, the printer name, and
 * DEVMODE-style fields such as orientation, paper size, copies, duplex, collate and form name. The
 * constructor calls Reset, so a new instance has 0 in both pointer fields, empty strings for both
 * names and -1 in every other numeric field. Clone builds a fresh instance and copies every
 * property across. The pointer fields are copied as integer values only.
 */
using MonetData.Enum;

namespace MonetData.Struct
{
    public class PrinterSetting
    {
        /// <summary>
        /// Reset assigns every property, so these are the values seen until a caller sets them.
        /// </summary>
        public PrinterSetting()
        {
            Reset();
        }

        public int DevNamesPtr { get; set; }
        
        public int DevModePtr { get; set; }
        
        public string PrinterName { get; set; }

        public short SpecVersion { get; set; }
        
        public short DriverVersion { get; set; }
        
        public short Size { get; set; }
        
        public short DriverExtra { get; set; }
        
        public int Fields { get; set; }

        public short Orientation { get; set; }
        
        public short PaperSize { get; set; }
        
        public short PaperLength { get; set; }
        
        public short PaperWidth { get; set; }
        
        public short Scale { get; set; }
        
        public short Copies { get; set; }
        
        public short DefaultSource { get; set; }
        
        public short PrintQuality { get; set; }
        
        public short Color { get; set; }
        
        public short Duplex { get; set; }
        
        public short YResolution { get; set; }
        
        public short TTOption { get; set; }
        
        public short Collate { get; set; }
        
        public string FormName { get; set; }
        
        public short LogPixels { get; set; }
        
        public int BitsPerPel { get; set; }
        
        public int PelsWidth { get; set; }
        
        public int PelsHeight { get; set; }
        
        public int DisplayFlags { get; set; }
        
        public int Nup { get; set; }
        
        public int DisplayFrequency { get; set; }
        
        public int ICMMethod { get; set; }
        
        public int ICMIntent { get; set; }
        
        public int MediaType { get; set; }
        
        public int DitherType { get; set; }
        
        public int Reserved1 { get; set; }
        
        public int Reserved2 { get; set; }
        
        public int PanningWidth { get; set; }
        
        public int PanningHeight { get; set; }

        /// <summary>
        /// Collate is -1 after Reset, which matches neither DMCOLLATE_TRUE nor DMCOLLATE_FALSE, so
        /// an unset collate can be told apart from either choice.
        /// </summary>
        public static short DMCOLLATE_TRUE = 1;

        public static short DMCOLLATE_FALSE = 0;

        /// <summary>
        /// Bit 0x8000 in the DEVMODE Fields mask marks Collate as valid. This constant is a long
        /// and Fields is an int, so Fields &amp; DM_COLLATE promotes Fields to long. After Reset,
        /// Fields is -1 with every bit set, so -1 &amp; 0x8000 gives 0x8000 and the test passes.
        /// </summary>
        public static long DM_COLLATE = 0x00008000L;        

        /// <summary>
        /// Starts from new PrinterSetting(), which runs Reset, then overwrites every property. A
        /// property added to the class must be copied here as well, or the clone keeps the
        /// constructor's value instead of the source's.
        /// </summary>
        public PrinterSetting Clone()
        {
            PrinterSetting setting = new PrinterSetting();

            setting.DevNamesPtr = this.DevNamesPtr;
            setting.DevModePtr = this.DevModePtr;

            setting.PrinterName = this.PrinterName;

            setting.SpecVersion = this.SpecVersion;
            setting.DriverVersion = this.DriverVersion;
            setting.Size = this.Size;
            setting.DriverExtra = this.DriverExtra;
            setting.Fields = this.Fields;

            setting.Orientation = this.Orientation;
            setting.PaperSize = this.PaperSize;
            setting.PaperLength = this.PaperLength;
            setting.PaperWidth = this.PaperWidth;
            setting.Scale = this.Scale;
            setting.Copies = this.Copies;
            setting.DefaultSource = this.DefaultSource;
            setting.PrintQuality = this.PrintQuality;
            setting.Color = this.Color;
            setting.Duplex = this.Duplex;
            setting.YResolution = this.YResolution;
            setting.TTOption = this.TTOption;
            setting.Collate = this.Collate;
            setting.FormName = this.FormName;
            setting.LogPixels = this.LogPixels;
            setting.BitsPerPel = this.BitsPerPel;
            setting.PelsWidth = this.PelsWidth;
            setting.PelsHeight = this.PelsHeight;
            setting.DisplayFlags = this.DisplayFlags;
            setting.Nup = this.Nup;
            setting.DisplayFrequency = this.DisplayFrequency;
            setting.ICMMethod = this.ICMMethod;
            setting.ICMIntent = this.ICMIntent;
            setting.MediaType = this.MediaType;
            setting.DitherType = this.DitherType;
            setting.Reserved1 = this.Reserved1;
            setting.Reserved2 = this.Reserved2;
            setting.PanningWidth = this.PanningWidth;
            setting.PanningHeight = this.PanningHeight;

            return setting;
        }

        /// <summary>
        /// Uses -1 to mark each numeric DEVMODE-style field as unset; for example, Orientation -1
        /// matches neither 1 nor 2. Both pointer fields get 0, and both strings get empty rather
        /// than null.
        /// </summary>
        public void Reset()
        {
            DevNamesPtr = 0;
            DevModePtr = 0;

            PrinterName = "";

            SpecVersion = -1;
            DriverVersion = -1;
            Size = -1;
            DriverExtra = -1;
            Fields = -1;
            Orientation = -1;
            PaperSize = -1;
            PaperLength = -1;
            PaperWidth = -1;
            Scale = -1;
            Copies = -1;
            DefaultSource = -1;
            PrintQuality = -1;
            Color = -1;
            Duplex = -1;
            YResolution = -1;
            TTOption = -1;
            Collate = -1;
            FormName = "";
            LogPixels = -1;
            BitsPerPel = -1;
            PelsWidth = -1;
            PelsHeight = -1;
            DisplayFlags = -1;
            Nup = -1;
            DisplayFrequency = -1;
            ICMMethod = -1;
            ICMIntent = -1;
            MediaType = -1;
            DitherType = -1;
            Reserved1 = -1;
            Reserved2 = -1;
            PanningWidth = -1;
            PanningHeight = -1;
        }
    }
}
