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

    /// <summary>
    /// Loads the standard paper dimensions a project can be changed to; the file name depends on
    /// the sheet paper size preference.
    /// </summary>
    public class pmPaperDimensionsXmlReader : IStoreReader
    {
        protected string m_filePath;

        private static string FileName
        {
            get
            {
                if (UserPreferenceController.DefaultPaperSize == PaperSizeType.PaperSizeTypeSheet)
                {
                    return "PaperMapping__Paper_Dimensions_UK.xml";
                }
                return "PaperMapping__Paper_Dimensions.xml";
            }
        }

        public pmPaperDimensionsXmlReader() : this(Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).Directory.FullName, FileName))
        {
        }

        public pmPaperDimensionsXmlReader(string filePath)
        {
            this.m_filePath = filePath;
        }

        DataTable IStoreReader.LoadData()
        {
            // A missing file yields an empty table, which the mapping query returns as an empty
            // list.
            if (!File.Exists(this.m_filePath))
            {
                return new DataTable();
            }
            PaperDimensionsReader reader = new PaperDimensionsReader();
            PaperDimensionsReader.PaperDimensionsCollectionReader collectionSerializer = new PaperDimensionsReader.PaperDimensionsCollectionReader(reader);
            XmlFileStorage storage = new XmlFileStorage(this.m_filePath, null);
            // Each Paper_Dimensions element under the document root becomes one row.
            storage.ReadObjectCollection(storage.DocumentRoot, null, "Paper_Dimensions", collectionSerializer);
            return reader.Data;
        }

        public class PaperDimensionsReader : XmlStorage.IXMLSerializer
        {
            private DataTable m_data = new DataTable();

            public PaperDimensionsReader()
            {
                this.m_data.Columns.Add("Paper_Number", typeof(int));
                this.m_data.Columns.Add("Paper_Name", typeof(string));
                this.m_data.Columns.Add("Paper_Sort_Order", typeof(int));
                this.m_data.Columns.Add("Paper_Sheet_Width", typeof(float));
                this.m_data.Columns.Add("Paper_Sheet_Height", typeof(float));
            }

            /// <summary>
            /// Reads one element into a row; any failed field drops the whole element silently.
            /// </summary>
            public void ReadObject(XmlStorage store, XmlElement element)
            {
                if ((store != null) && (element != null))
                {
                    try
                    {
                        int num;
                        string str;
                        int num2;
                        float num3;
                        float num4;
                        store.ReadInt(element, "Paper_Number", out num);
                        store.ReadString(element, "Paper_Name", out str);
                        store.ReadInt(element, "Paper_Sort_Order", out num2);
                        store.ReadFloat(element, "Paper_Sheet_Width", out num3);
                        store.ReadFloat(element, "Paper_Sheet_Height", out num4);
                        this.m_data.Rows.Add(new object[] { num, str, num2, num3, num4 });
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

            public class PaperDimensionsCollectionReader : XmlStorage.IXMLCollectionSerializer
            {
                private pmPaperDimensionsXmlReader.PaperDimensionsReader m_objReader;

                public PaperDimensionsCollectionReader(pmPaperDimensionsXmlReader.PaperDimensionsReader objReader)
                {
                    if (objReader == null)
                    {
                        throw new ArgumentNullException();
                    }
                    this.m_objReader = objReader;
                }

                public void ReadObject(XmlStorage store, XmlElement element, int index)
                {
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
