/*
 * Loads the special papers table from an XML file next to the executing assembly. The table lists
 * papers by number, name, sort order, project type, locale and an Is_Hallmark_Paper flag. Which
 * file is used follows UserPreferenceController.DefaultPaperSize when the parameterless
 * constructor runs. LoadData passes a SpecialPaperCollectionReader to
 * XmlFileStorage.ReadObjectCollection for elements named Paper_Data. Each element is forwarded to
 * one shared SpecialPaperReader that appends a row, and its table is returned.
 */
namespace Telranix.ZENMEZO.Data
{
    using MonetData;
    using MonetData.Enum;
    using MonetEngine.Controller;
    using System;
    using System.Data;
    using System.IO;
    using System.Reflection;
    using System.Xml;

    public class pmSpecialPapersXmlReader : IStoreReader
    {
        protected string m_filePath;

        /// <summary>
        /// Sheet paper size selects the _UK file, and other sizes select the plain one.
        /// </summary>
        private static string FileName
        {
            get
            {
                if (UserPreferenceController.DefaultPaperSize == PaperSizeType.PaperSizeTypeSheet)
                {
                    return "PaperMapping__Special_Papers_By_ProjectType_HMPR_Locale_UK.xml";
                }
                return "PaperMapping__Special_Papers_By_ProjectType_HMPR_Locale.xml";
            }
        }

        public pmSpecialPapersXmlReader() : this(Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).Directory.FullName, FileName))
        {
        }

        public pmSpecialPapersXmlReader(string filePath)
        {
            this.m_filePath = filePath;
        }

        DataTable IStoreReader.LoadData()
        {
            // A missing file returns an empty table, which QuerySpecialPapersForTheProject treats
            // as having no special papers.
            if (!File.Exists(this.m_filePath))
            {
                return new DataTable();
            }
            SpecialPaperReader reader = new SpecialPaperReader();
            SpecialPaperReader.SpecialPaperCollectionReader collectionSerializer = new SpecialPaperReader.SpecialPaperCollectionReader(reader);
            XmlFileStorage storage = new XmlFileStorage(this.m_filePath, null);
            storage.ReadObjectCollection(storage.DocumentRoot, null, "Paper_Data", collectionSerializer);
            return reader.Data;
        }

        public class SpecialPaperReader : XmlStorage.IXMLSerializer
        {
            /// <summary>
            /// The column order must match the six values passed to Rows.Add in ReadObject.
            /// </summary>
            private DataTable m_data = new DataTable();

            public SpecialPaperReader()
            {
                this.m_data.Columns.Add("Paper_Number", typeof(int));
                this.m_data.Columns.Add("Paper_Name", typeof(string));
                this.m_data.Columns.Add("Paper_Sort_Order", typeof(int));
                this.m_data.Columns.Add("Project_Type", typeof(string));
                this.m_data.Columns.Add("Locale_ID", typeof(int));
                this.m_data.Columns.Add("Is_Hallmark_Paper", typeof(bool));
            }

            public void ReadObject(XmlStorage store, XmlElement element)
            {
                if ((store != null) && (element != null))
                {
                    // Any failing field read or row add discards this element silently, and later
                    // elements are still read.
                    try
                    {
                        int num;
                        string str;
                        int num2;
                        string str2;
                        int num3;
                        int num4;
                        store.ReadInt(element, "Paper_Number", out num);
                        store.ReadString(element, "Paper_Name", out str);
                        store.ReadInt(element, "Paper_Sort_Order", out num2);
                        store.ReadString(element, "Project_Type", out str2);
                        store.ReadInt(element, "Locale_ID", out num3);
                        // The integer flag becomes a bool, with 0 as false and any other value as
                        // true.
                        store.ReadInt(element, "Is_Hallmark_Paper", out num4);
                        this.m_data.Rows.Add(new object[] { num, str, num2, str2, num3, (num4 == 0) ? false : true });
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            public void WriteObject(XmlStorage store, XmlElement element)
            {
                throw new NotSupportedException();
            }

            public DataTable Data
            {
                get
                {
                    return this.m_data;
                }
            }

            public class SpecialPaperCollectionReader : XmlStorage.IXMLCollectionSerializer
            {
                private pmSpecialPapersXmlReader.SpecialPaperReader m_objReader;

                public SpecialPaperCollectionReader(pmSpecialPapersXmlReader.SpecialPaperReader objReader)
                {
                    if (objReader == null)
                    {
                        // Null is refused here, so the forwarding ReadObject needs no check.
                        throw new ArgumentNullException();
                    }
                    this.m_objReader = objReader;
                }

                public void ReadObject(XmlStorage store, XmlElement element, int index)
                {
                    // The index is ignored, and rows are appended in call order.
                    this.m_objReader.ReadObject(store, element);
                }

                public void WriteObject(XmlStorage store, XmlElement element, int index)
                {
                    throw new NotSupportedException();
                }
            }
        }
    }
}
