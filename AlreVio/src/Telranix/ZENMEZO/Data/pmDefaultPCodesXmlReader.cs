/*
 * Loads the default paper-code table from an XML file beside the executing assembly into a
 * DataTable for IStoreReader callers. The parameterless constructor picks the file name from
 * UserPreferenceController.DefaultPaperSize when the reader is built, so changing that preference
 * later does not retarget an existing reader. LoadData hands a PCodeCollectionReader to
 * XmlFileStorage.ReadObjectCollection for the PCode_Data elements. That wrapper forwards each
 * element to one shared PCodeReader, which appends one typed row per readable element, and the
 * filled table is returned. Neither serializer supports writing.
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

    public class pmDefaultPCodesXmlReader : IStoreReader
    {
        protected string m_filePath;

        /// <summary>
        /// Sheet paper size selects the _UK variant of the mapping file, and every other setting
        /// selects the plain file.
        /// </summary>
        private static string FileName
        {
            get
            {
                if (UserPreferenceController.DefaultPaperSize == PaperSizeType.PaperSizeTypeSheet)
                {
                    return "PaperMapping__Default_PCode_By_Type_Locale_Size_HMPR_UK.xml";
                }
                return "PaperMapping__Default_PCode_By_Type_Locale_Size_HMPR.xml";
            }
        }

        /// <summary>
        /// The file name is resolved against the folder of the assembly's own location, so the file
        /// must sit in that folder.
        /// </summary>
        public pmDefaultPCodesXmlReader() : this(Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).Directory.FullName, FileName))
        {
        }

        public pmDefaultPCodesXmlReader(string filePath)
        {
            this.m_filePath = filePath;
        }

        DataTable IStoreReader.LoadData()
        {
            // A missing file yields an empty table instead of an exception, so callers see no
            // rows.
            if (!File.Exists(this.m_filePath))
            {
                return new DataTable();
            }
            // The collection reader only forwards elements, so rows collect in this reader's
            // table, which is complete once ReadObjectCollection returns.
            PCodeReader reader = new PCodeReader();
            PCodeReader.PCodeCollectionReader collectionSerializer = new PCodeReader.PCodeCollectionReader(reader);
            XmlFileStorage storage = new XmlFileStorage(this.m_filePath, null);
            storage.ReadObjectCollection(storage.DocumentRoot, null, "PCode_Data", collectionSerializer);
            return reader.Data;
        }

        public class PCodeReader : XmlStorage.IXMLSerializer
        {
            /// <summary>
            /// Holds every row read so far. The column order set in the constructor must match the
            /// value order passed to Rows.Add in ReadObject.
            /// </summary>
            private DataTable m_data = new DataTable();

            public PCodeReader()
            {
                this.m_data.Columns.Add("Paper_Number", typeof(int));
                this.m_data.Columns.Add("Project_Type", typeof(string));
                this.m_data.Columns.Add("Size_Minimum_Width", typeof(float));
                this.m_data.Columns.Add("Size_Maximum_Width", typeof(float));
                this.m_data.Columns.Add("Size_Minimum_Height", typeof(float));
                this.m_data.Columns.Add("Size_Maximum_Height", typeof(float));
                this.m_data.Columns.Add("Locale_ID", typeof(int));
                this.m_data.Columns.Add("Is_Hallmark_Paper", typeof(bool));
            }

            public void ReadObject(XmlStorage store, XmlElement element)
            {
                // Null arguments are ignored and add no row.
                if ((store != null) && (element != null))
                {
                    // If any field read or the row add throws, the exception is swallowed and this
                    // element adds no row, while later elements are still read.
                    try
                    {
                        int num;
                        string str;
                        float num2;
                        float num3;
                        float num4;
                        float num5;
                        int num6;
                        int num7;
                        store.ReadInt(element, "Paper_Number", out num);
                        store.ReadString(element, "Project_Type", out str);
                        store.ReadFloat(element, "Size_Minimum_Width", out num2);
                        store.ReadFloat(element, "Size_Maximum_Width", out num3);
                        store.ReadFloat(element, "Size_Minimum_Height", out num4);
                        store.ReadFloat(element, "Size_Maximum_Height", out num5);
                        store.ReadInt(element, "Locale_ID", out num6);
                        // The flag is stored as an integer and becomes a bool in the row: 0 gives
                        // false, and any other value, such as 1 or 2, gives true.
                        store.ReadInt(element, "Is_Hallmark_Paper", out num7);
                        this.m_data.Rows.Add(new object[] { num, str, num2, num3, num4, num5, num6, (num7 == 0) ? false : true });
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

            public class PCodeCollectionReader : XmlStorage.IXMLCollectionSerializer
            {
                private pmDefaultPCodesXmlReader.PCodeReader m_objReader;

                public PCodeCollectionReader(pmDefaultPCodesXmlReader.PCodeReader objReader)
                {
                    // Rejecting null here lets ReadObject forward without a check.
                    if (objReader == null)
                    {
                        throw new ArgumentNullException();
                    }
                    this.m_objReader = objReader;
                }

                /// <summary>
                /// The element index is ignored, and rows are appended in the order the storage
                /// calls this method.
                /// </summary>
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
