// Stand-in for the HtmlHelp.ChmDecoding types of the HtmlHelp CHM decoding library that the viewer uses: how decoded
// data is dumped (DumpingInfo and its flags) and the opened files (CHMFile, ChmFileInfo).
namespace HtmlHelp.ChmDecoding
{
    public enum DumpingFlags
    {
        Maximum
    }

    public enum DumpCompression
    {
        CabLibQuick
    }

    /// <summary>Where and how decoded data would be dumped; this stand-in decodes and dumps nothing.</summary>
    public class DumpingInfo
    {
        public DumpingInfo(DumpingFlags flags, string outputDir, DumpCompression compressionLevel)
        {
        }
    }

    public class CHMFile
    {
        public ChmFileInfo FileInfo { get; } = new ChmFileInfo();
    }

    public class ChmFileInfo
    {
        /// <summary>Title of the help window from the file's system data; nothing is decoded here.</summary>
        public string HelpWindowTitle => "";
    }
}
