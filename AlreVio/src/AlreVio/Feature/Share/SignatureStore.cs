using System.IO;
using System.Xml.Linq;
using Telranix.PrintArtist.InterOp;

namespace AlreVio.Feature.Share
{
    /// <summary>
    /// The signatures a user signs cards with ("Love, Grandma"): the own one and the parent
    /// signature children's cards are signed with, kept by name in Signature.xml in the data
    /// folder.
    /// </summary>
    public static class SignatureStore
    {
        public const string Signature = "Signature";
        public const string ParentSignature = "ParentSignature";

        public static string FilePath
        {
            get { return ConfigReader.GetAppDataFileName("Signature.xml"); }
        }

        public static bool HasSignatures
        {
            get { return File.Exists(FilePath); }
        }

        /// <summary>
        /// The kept signature of that name; empty when there is none.
        /// </summary>
        public static string Read(string name)
        {
            if (!File.Exists(FilePath))
            {
                return "";
            }
            XElement element = XDocument.Load(FilePath).Root.Element(name);
            return element == null ? "" : element.Value;
        }

        public static void Write(string name, string text)
        {
            XDocument doc = File.Exists(FilePath) ? XDocument.Load(FilePath) : new XDocument(new XElement("Signatures"));
            doc.Root.SetElementValue(name, text);
            doc.Save(FilePath);
        }

        /// <summary>
        /// Forgets every kept signature.
        /// </summary>
        public static void Clear()
        {
            File.Delete(FilePath);
        }
    }
}
