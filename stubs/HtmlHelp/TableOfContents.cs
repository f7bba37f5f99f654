// Stand-in for HtmlHelp.TableOfContents and HtmlHelp.TOCItem of the HtmlHelp CHM decoding library: the contents tree.
using System.Collections;

namespace HtmlHelp
{
    public class TableOfContents
    {
        /// <summary>Top-level TOCItem entries.</summary>
        public ArrayList TOC { get; } = new ArrayList();
    }

    public class TOCItem
    {
        public string Name { get; set; } = "";

        /// <summary>Topic address inside the help file.</summary>
        public string Local { get; set; } = "";

        /// <summary>Full topic URL (URL prefix, file path and Local).</summary>
        public string Url { get; set; } = "";

        /// <summary>Child TOCItem entries.</summary>
        public ArrayList Children { get; } = new ArrayList();

        /// <summary>Names of the information types the item belongs to.</summary>
        public ArrayList InfoTypeStrings { get; } = new ArrayList();
    }
}
