// Stand-in for HtmlHelp.Index, IndexItem, IndexTopic and IndexType of the HtmlHelp CHM decoding library: the
// keyword (K-link) and associative (A-link) index of a help file.
using System.Collections;

namespace HtmlHelp
{
    public enum IndexType
    {
        AssociativeIndex,
        KeywordIndex
    }

    public class Index
    {
        /// <summary>IndexItem entries of the associative index.</summary>
        public ArrayList ALinks { get; } = new ArrayList();

        /// <summary>IndexItem entries of the keyword index.</summary>
        public ArrayList KLinks { get; } = new ArrayList();
    }

    public class IndexItem
    {
        public string KeyWord { get; set; } = "";

        /// <summary>Keyword as listed, indented by its level.</summary>
        public string IndentKeyWord { get; set; } = "";

        /// <summary>IndexTopic entries the keyword points at.</summary>
        public ArrayList Topics { get; } = new ArrayList();

        /// <summary>Names of the information types the entry belongs to.</summary>
        public ArrayList InfoTypeStrings { get; } = new ArrayList();
    }

    public class IndexTopic
    {
        public string Title { get; set; } = "";

        public string URL { get; set; } = "";
    }
}
