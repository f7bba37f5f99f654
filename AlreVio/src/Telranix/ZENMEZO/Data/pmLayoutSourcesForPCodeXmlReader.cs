/*
 * Loads the layout-source table from an XML file beside the executing assembly. Each row ties a
 * paper number, orientation and fold type to a layout source name and its item size, spacing and
 * margins. The file name follows UserPreferenceController.DefaultPaperSize when the parameterless
 * constructor runs. LoadData passes a SourcesForPCodeCollectionReader to
 * XmlFileStorage.ReadObjectCollection for the PCode_Layout_GUID elements, and each element is
 * forwarded to one shared SourcesForPCodeReader. That reader reads the flat fields itself, reads
 * the nested Non_Bordless_Dim element through a fresh BorderDimensionReader, and then appends one
 * row. Reading is the only supported direction.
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

    public class pmLayoutSourcesForPCodeXmlReader : IStoreReader
    {
        protected string m_filePath;

        /// <summary>
        /// Sheet paper size picks the _UK mapping file, and other sizes pick the plain one.
        /// </summary>
        private static string FileName
        {
            get
            {
                if (UserPreferenceController.DefaultPaperSize == PaperSizeType.PaperSizeTypeSheet)
                {
                    return "PaperMapping__LayoutSources_For_PCode_UK.xml";
                }
                return "PaperMapping__LayoutSources_For_PCode.xml";
            }
        }

        /// <summary>
        /// The file is looked up in the folder that holds the executing assembly.
        /// </summary>
        public pmLayoutSourcesForPCodeXmlReader() : this(Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).Directory.FullName, FileName))
        {
        }

        public pmLayoutSourcesForPCodeXmlReader(string filePath)
        {
            this.m_filePath = filePath;
        }

        DataTable IStoreReader.LoadData()
        {
            // A missing file gives an empty table rather than an exception.
            if (!File.Exists(this.m_filePath))
            {
                return new DataTable();
            }
            SourcesForPCodeReader reader = new SourcesForPCodeReader();
            SourcesForPCodeReader.SourcesForPCodeCollectionReader collectionSerializer = new SourcesForPCodeReader.SourcesForPCodeCollectionReader(reader);
            XmlFileStorage storage = new XmlFileStorage(this.m_filePath, null);
            // Rows collect in reader's table while the storage walks the collection, so
            // reader.Data is complete only after this call returns.
            storage.ReadObjectCollection(storage.DocumentRoot, null, "PCode_Layout_GUID", collectionSerializer);
            return reader.Data;
        }

        public class SourcesForPCodeReader : XmlStorage.IXMLSerializer
        {
            /// <summary>
            /// The column order here must match the twelve values passed to Rows.Add in ReadObject.
            /// </summary>
            private DataTable m_data = new DataTable();

            public SourcesForPCodeReader()
            {
                this.m_data.Columns.Add("Paper_Number", typeof(int));
                this.m_data.Columns.Add("Orientation", typeof(string));
                this.m_data.Columns.Add("FoldType", typeof(string));
                this.m_data.Columns.Add("Layout_Source", typeof(string));
                this.m_data.Columns.Add("Item_Width", typeof(int));
                this.m_data.Columns.Add("Item_Height", typeof(int));
                this.m_data.Columns.Add("HorizontalSpacing", typeof(int));
                this.m_data.Columns.Add("VerticalSpacing", typeof(int));
                this.m_data.Columns.Add("MarginLeft", typeof(int));
                this.m_data.Columns.Add("MarginRight", typeof(int));
                this.m_data.Columns.Add("MarginTop", typeof(int));
                this.m_data.Columns.Add("MarginBottom", typeof(int));
            }

            public void ReadObject(XmlStorage store, XmlElement element)
            {
                if ((store != null) && (element != null))
                {
                    // A failure reading the paper number, orientation, fold type or layout source,
                    // or in the row add, drops the whole element silently. The remaining elements
                    // are still processed.
                    try
                    {
                        int num;
                        string str;
                        string str2;
                        string str3;
                        // A new dimension reader for each element keeps one element's sizes from
                        // carrying into the next, and its int fields start at 0.
                        pmLayoutSourcesForPCodeXmlReader.SourcesForPCodeReader.BorderDimensionReader textReader = new pmLayoutSourcesForPCodeXmlReader.SourcesForPCodeReader.BorderDimensionReader();
                        store.ReadInt(element, "Paper_Number", out num);
                        store.ReadString(element, "Orientation", out str);
                        store.ReadString(element, "FoldType", out str2);
                        store.ReadString(element, "Layout_Source", out str3);
                        // If reading Non_Bordless_Dim throws, the exception is dropped and the row
                        // is still added. Any dimension field that was not read keeps its initial
                        // 0.
                        try
                        {
                            store.ReadObject(element, "Non_Bordless_Dim", textReader);
                        }
                        catch (Exception)
                        {
                        }
                        this.m_data.Rows.Add(new object[] { 
                            num, str, str2, str3, textReader.width, textReader.height, textReader.hSpace, textReader.vSpace, textReader.mLeft, textReader.mRight, 
                            textReader.mTop, textReader.mBottom
                         });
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

            public class SourcesForPCodeCollectionReader : XmlStorage.IXMLCollectionSerializer
            {
                private pmLayoutSourcesForPCodeXmlReader.SourcesForPCodeReader m_objReader;

                public SourcesForPCodeCollectionReader(pmLayoutSourcesForPCodeXmlReader.SourcesForPCodeReader objReader)
                {
                    // Null is rejected up front so ReadObject can forward without checking.
                    if (objReader == null)
                    {
                        throw new ArgumentNullException();
                    }
                    this.m_objReader = objReader;
                }

                public void ReadObject(XmlStorage store, XmlElement element, int index)
                {
                    // Every element is forwarded to the shared reader, and the index is not used.
                    this.m_objReader.ReadObject(store, element);
                }

                public void WriteObject(XmlStorage store, XmlElement element, int index)
                {
                    throw new NotSupportedException();
                }
            }

            /// <summary>
            /// Holds the eight integer dimensions of one nested element in public fields, which the
            /// parent reader's ReadObject copies into the row.
            /// </summary>
            public class BorderDimensionReader : XmlStorage.IXMLSerializer
            {
                public int width;
                public int height;
                public int hSpace;
                public int vSpace;
                public int mLeft;
                public int mRight;
                public int mTop;
                public int mBottom;

                public void ReadObject(XmlStorage store, XmlElement element)
                {
                    // Reads stop at the first field that throws, because the exception is
                    // swallowed here, and the fields after it keep their current values. For
                    // example, if MarginTop fails on a fresh instance, MarginBottom stays 0 while
                    // the six earlier fields keep the values already read.
                    try
                    {
                        store.ReadInt(element, "Item_Width", out this.width);
                        store.ReadInt(element, "Item_Height", out this.height);
                        store.ReadInt(element, "HorizontalSpacing", out this.hSpace);
                        store.ReadInt(element, "VerticalSpacing", out this.vSpace);
                        store.ReadInt(element, "MarginLeft", out this.mLeft);
                        store.ReadInt(element, "MarginRight", out this.mRight);
                        store.ReadInt(element, "MarginTop", out this.mTop);
                        store.ReadInt(element, "MarginBottom", out this.mBottom);
                    }
                    catch (Exception)
                    {
                    }
                }

                public void WriteObject(XmlStorage store, XmlElement element)
                {
                    throw new NotSupportedException();
                }
            }
        }
    }
}
