/*
 * Loads the paper data table from an XML file beside the executing assembly. It gives each paper
 * number a printer paper code, width, height, envelope paper numbers, a resizable flag and a
 * locale. The parameterless constructor chooses the file by
 * UserPreferenceController.DefaultPaperSize at construction time. LoadData gives a
 * PaperDataCollectionReader to XmlFileStorage.ReadObjectCollection for the Paper_Data elements.
 * That wrapper forwards each element to one shared PaperDataReader, which appends a row for each
 * readable element, and that reader's table is returned.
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

    public class pmPaperDataXmlReader : IStoreReader
    {
        protected string m_filePath;

        /// <summary>
        /// Sheet paper size selects the _UK file, and any other size selects the plain file.
        /// </summary>
        private static string FileName
        {
            get
            {
                if (UserPreferenceController.DefaultPaperSize == PaperSizeType.PaperSizeTypeSheet)
                {
                    return "PaperMapping__Paper_Data_UK.xml";
                }
                return "PaperMapping__Paper_Data.xml";
            }
        }

        public pmPaperDataXmlReader() : this(Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).Directory.FullName, FileName))
        {
        }

        public pmPaperDataXmlReader(string filePath)
        {
            this.m_filePath = filePath;
        }

        DataTable IStoreReader.LoadData()
        {
            // Without the file the result is an empty table, not an exception.
            if (!File.Exists(this.m_filePath))
            {
                return new DataTable();
            }
            PaperDataReader reader = new PaperDataReader();
            PaperDataReader.PaperDataCollectionReader collectionSerializer = new PaperDataReader.PaperDataCollectionReader(reader);
            XmlFileStorage storage = new XmlFileStorage(this.m_filePath, null);
            storage.ReadObjectCollection(storage.DocumentRoot, null, "Paper_Data", collectionSerializer);
            return reader.Data;
        }

        public class PaperDataReader : XmlStorage.IXMLSerializer
        {
            /// <summary>
            /// The column order must match the order of values in the Rows.Add call in ReadObject.
            /// </summary>
            private DataTable m_data = new DataTable();

            public PaperDataReader()
            {
                this.m_data.Columns.Add("Paper_Number", typeof(int));
                this.m_data.Columns.Add("DMPaperCode", typeof(int));
                this.m_data.Columns.Add("Paper_Width", typeof(float));
                this.m_data.Columns.Add("Paper_Height", typeof(float));
                this.m_data.Columns.Add("Half_Fold_Envelope_Paper_Number", typeof(int));
                this.m_data.Columns.Add("Quarter_Fold_Envelope_Paper_Number", typeof(int));
                this.m_data.Columns.Add("Is_Resizable", typeof(bool));
                this.m_data.Columns.Add("Locale_ID", typeof(int));
            }

            public void ReadObject(XmlStorage store, XmlElement element)
            {
                if ((store != null) && (element != null))
                {
                    // A failure in any field outside the inner envelope block, or in the row add,
                    // drops the element without adding a row.
                    try
                    {
                        int num;
                        int num2;
                        float num3;
                        float num4;
                        // These start at 0 because their reads sit in an inner try that may not
                        // complete, and the compiler needs them assigned. A row whose envelope
                        // reads fail is still added, with 0 in any envelope column that was not
                        // read.
                        int num5 = 0;
                        int num6 = 0;
                        int num7;
                        int num8;
                        store.ReadInt(element, "Paper_Number", out num);
                        store.ReadInt(element, "DMPaperCode", out num2);
                        store.ReadFloat(element, "Paper_Width", out num3);
                        store.ReadFloat(element, "Paper_Height", out num4);
                        // The envelope paper numbers are optional: a failure here is dropped and
                        // reading continues with Is_Resizable and Locale_ID. If the half-fold read
                        // throws, the quarter-fold read is skipped too.
                        try
                        {
                            store.ReadInt(element, "Half_Fold_Envelope_Paper_Number", out num5);
                            store.ReadInt(element, "Quarter_Fold_Envelope_Paper_Number", out num6);
                        }
                        catch (Exception)
                        {
                        }
                        // Resizable is stored as an integer, and 0 maps to false while any other
                        // value maps to true.
                        store.ReadInt(element, "Is_Resizable", out num7);
                        store.ReadInt(element, "Locale_ID", out num8);
                        this.m_data.Rows.Add(new object[] { num, num2, num3, num4, num5, num6, (num7 == 0) ? false : true, num8 });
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

            public class PaperDataCollectionReader : XmlStorage.IXMLCollectionSerializer
            {
                private pmPaperDataXmlReader.PaperDataReader m_objReader;

                public PaperDataCollectionReader(pmPaperDataXmlReader.PaperDataReader objReader)
                {
                    if (objReader == null)
                    {
                        throw new ArgumentNullException();
                    }
                    this.m_objReader = objReader;
                }

                public void ReadObject(XmlStorage store, XmlElement element, int index)
                {
                    // Each element goes to the shared reader, and the index is unused.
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
