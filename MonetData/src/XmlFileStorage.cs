/*
 * Loads an XML file into the inherited Document, validates it when a schema is given, and Save
 * writes it back to the same local path.
 */
using System;
using System.Xml;
using System.Xml.Schema;

namespace MonetData
{
    public class XmlFileStorage : XmlStorage
    {
        private Uri m_uri;

        protected virtual void InvalidDocumentHandler(object sender, ValidationEventArgs e)
        {
            throw new Exception("invalid document:'" + m_uri.ToString() + "'");
        }

        /// <summary>
        /// A rooted path becomes a file URI via its full path; any other string is parsed as a
        /// relative or absolute URI.
        /// </summary>
        public XmlFileStorage(string localFilePath, XmlSchema schema)
            : this(System.IO.Path.IsPathRooted(localFilePath) ? new Uri(System.IO.Path.GetFullPath(localFilePath)) : new Uri(localFilePath, UriKind.RelativeOrAbsolute), schema)
        {
        }

        public XmlFileStorage(Uri uri, XmlSchema schema)
        {
            m_uri = uri;
            using (XmlTextReader reader = new XmlTextReader(m_uri.AbsoluteUri))
            {
                // With no resolver, external DTDs and entities are not fetched.
                reader.XmlResolver = null;
                Document.Load(reader);
            }
            if (schema != null)
            {
                Document.Schemas.Add(schema);
                Document.Validate(InvalidDocumentHandler);
            }
        }

        public void Save()
        {
            Document.Save(m_uri.LocalPath);
        }
    }
}
