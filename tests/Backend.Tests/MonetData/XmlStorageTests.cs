using System;
using System.Data;
using System.IO;
using System.Xml;
using MonetData;
using Xunit;

namespace Backend.Tests.MonetData
{
    // The paper-mapping readers of the main program read their files this way: XmlFileStorage loads the file,
    // ReadObjectCollection hands each repeated element to a serializer that reads one child element per value,
    // and ReadOnlyDataStore caches the resulting table.
    public class XmlStorageTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "xmlstorage-" + Guid.NewGuid().ToString("N"));

        public XmlStorageTests() { Directory.CreateDirectory(_dir); }

        public void Dispose() { Directory.Delete(_dir, true); }

        private class PaperReader : IStoreReader, XmlStorage.IXMLCollectionSerializer
        {
            private readonly string _path;
            public int Loads;
            public readonly DataTable Table = new DataTable();

            public PaperReader(string path)
            {
                _path = path;
                Table.Columns.Add("Paper_Number", typeof(int));
                Table.Columns.Add("Project_Type", typeof(string));
                Table.Columns.Add("Locale_ID", typeof(int));
            }

            public DataTable LoadData()
            {
                Loads++;
                XmlFileStorage storage = new XmlFileStorage(_path, null);
                storage.ReadObjectCollection(storage.DocumentRoot, null, "PCode_Data", this);
                return Table;
            }

            public void ReadObject(XmlStorage store, XmlElement element, int index)
            {
                store.ReadInt(element, "Paper_Number", out int number);
                store.ReadString(element, "Project_Type", out string type);
                store.ReadInt(element, "Locale_ID", out int locale);
                Table.Rows.Add(number, type, locale);
            }

            public void WriteObject(XmlStorage store, XmlElement element, int index)
            {
                throw new NotSupportedException();
            }
        }

        // A file URI: on Linux a rooted path given as RelativeOrAbsolute counts as relative (on Windows the
        // program's drive-letter paths are absolute).
        private string WriteFile(string body)
        {
            string path = Path.Combine(_dir, "PaperMapping.xml");
            File.WriteAllText(path, "<Root>" + body + "</Root>");
            return new Uri(path).AbsoluteUri;
        }

        [Fact]
        public void ReadOnlyDataStore_LoadsOneRowPerElementOnceAndFilters()
        {
            string path = WriteFile(
                "<PCode_Data><Paper_Number>11</Paper_Number><Project_Type>Card</Project_Type><Locale_ID>1033</Locale_ID></PCode_Data>" +
                "<PCode_Data><Paper_Number>12</Paper_Number><Project_Type>Label</Project_Type><Locale_ID>2057</Locale_ID></PCode_Data>" +
                "<Other><Paper_Number>99</Paper_Number></Other>");
            PaperReader reader = new PaperReader(path);
            ReadOnlyDataStore store = new ReadOnlyDataStore(reader);

            Assert.Equal(2, store.Data.Rows.Count);
            DataRow[] rows = store.Data.Select("Project_Type = 'Label'");
            Assert.Single(rows);
            Assert.Equal(12, rows[0]["Paper_Number"]);
            Assert.Equal(2057, rows[0]["Locale_ID"]);

            ReadOnlyDataStore copy = new ReadOnlyDataStore(store);
            Assert.Same(store.Data, copy.Data);
            Assert.Equal(1, reader.Loads);
        }

        [Fact]
        public void ReadingAMissingElementThrows()
        {
            string path = WriteFile("<PCode_Data><Paper_Number>11</Paper_Number></PCode_Data>");
            XmlFileStorage storage = new XmlFileStorage(path, null);
            XmlElement element = (XmlElement)storage.DocumentRoot.FirstChild;

            Exception e = Assert.Throws<Exception>(() => storage.ReadString(element, "Project_Type", out string value));
            Assert.Contains("Project_Type", e.Message);
        }

        [Fact]
        public void WritingAValueTwiceKeepsOneElementAndSavesToTheFile()
        {
            string path = WriteFile("<PCode_Data />");
            XmlFileStorage storage = new XmlFileStorage(path, null);
            XmlElement element = (XmlElement)storage.DocumentRoot.FirstChild;
            storage.WriteInt(element, "Paper_Number", 1);
            storage.WriteInt(element, "Paper_Number", 2);
            storage.Save();

            XmlFileStorage reread = new XmlFileStorage(path, null);
            XmlElement saved = (XmlElement)reread.DocumentRoot.FirstChild;
            Assert.Equal(1, saved.ChildNodes.Count);
            reread.ReadInt(saved, "Paper_Number", out int number);
            Assert.Equal(2, number);
        }

        [Fact]
        public void ALoadedFileIsNotHeldOpen()
        {
            string path = WriteFile("<PCode_Data />");
            XmlFileStorage storage = new XmlFileStorage(path, null);

            using (new FileStream(new Uri(path).LocalPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
        }

        private class TableStore : IStoreReaderWriter
        {
            public DataTable Saved;

            public DataTable LoadData()
            {
                DataTable table = new DataTable();
                table.Columns.Add("Paper_Number", typeof(int));
                return table;
            }

            public void SaveData(DataTable dt) { Saved = dt; }
        }

        [Fact]
        public void DataStore_WritesAnEditedTableBackOnSave()
        {
            TableStore tables = new TableStore();
            DataStore store = new DataStore(tables);
            store.Data.Rows.Add(11);

            store.Save();

            Assert.Same(store.Data, tables.Saved);
        }
    }
}
