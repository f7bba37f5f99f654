// Stand-in for HtmlHelp.HtmlHelpSystem of the HtmlHelp CHM decoding library (HtmlHelp.dll), which no registry
// serves. A real reader of compiled help files (ITSF directory, LZX sections, #SYSTEM, .hhc/.hhk, full-text index)
// would outgrow the viewer that calls it, so this plain stand-in opens the file but decodes nothing: the help file
// shows no contents, no index and no search, and has no default topic or title.
using System.Data;
using System.IO;
using HtmlHelp.ChmDecoding;

namespace HtmlHelp
{
    public class HtmlHelpSystem
    {
        private CHMFile[] m_files = new CHMFile[0];

        /// <summary>Prefix put before the .chm path in topic URLs (e.g. "mk:@MSITStore:").</summary>
        public static string UrlPrefix { get; set; }

        /// <summary>Whether the contents tree uses the HTML Help 2 pictures.</summary>
        public static bool UseHH2TreePics { get; set; }

        /// <summary>Opens a compiled help file; a missing file throws as a reader would.</summary>
        public void OpenFile(string chmFile, DumpingInfo dmpInfo)
        {
            if (!File.Exists(chmFile))
            {
                throw new FileNotFoundException("The help file was not found.", chmFile);
            }
            m_files = new CHMFile[] { new CHMFile() };
        }

        public CHMFile[] FileList => m_files;

        public bool HasTableOfContents => false;

        public bool HasIndex => false;

        public bool FullTextSearch => false;

        public bool HasKLinks => false;

        public bool HasALinks => false;

        public TableOfContents TableOfContents { get; } = new TableOfContents();

        public Index Index { get; } = new Index();

        public string DefaultTopic => "";

        /// <summary>Full-text search: a table with Title and URL columns, one row per hit.</summary>
        public DataTable PerformSearch(string words, int maxResults, bool partialWords, bool titlesOnly)
        {
            DataTable table = new DataTable("FTS_Results");
            table.Columns.Add("Title", typeof(string));
            table.Columns.Add("URL", typeof(string));
            return table;
        }
    }
}
