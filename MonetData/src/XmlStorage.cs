using System;
using System.Xml;
using System.Xml.Schema;

namespace MonetData
{
    /// <summary>
    /// Wraps an XmlDocument with helpers that write and read single values or objects as child
    /// elements. The public constructor shares the other storage's document instead of copying it,
    /// so edits through either instance show in both.
    /// </summary>
    public class XmlStorage
    {
        #region protected constructor
        protected XmlStorage()
        {
            m_doc = new XmlDocument();
            if (m_doc == null)
            {
                throw new Exception("failed to create XML document");
            }
        }
        #endregion

        #region public constructor
        /// <summary>
        /// Shares the document reference; it does not copy it.
        /// </summary>
        public XmlStorage(XmlStorage s)
        {
            if (s == null)
            {
                throw new Exception("null parameter");
            }
            m_doc = s.m_doc;
        }
        #endregion

        #region public properties
        public XmlSchemaSet Schemas
        {
            get
            {
                return m_doc.Schemas;
            }
            set
            {
                m_doc.Schemas = value;
            }
        }

        public XmlDocument Document
        {
            get
            {
                return m_doc;
            }
        }

        public XmlElement DocumentRoot
        {
            get
            {
                return m_doc.DocumentElement;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Replaces every existing child with this name, so writing the same element twice leaves
        /// one element, not two.
        /// </summary>
        public virtual void WriteString(XmlElement parent,
            string elementName, string value)
        {
            XmlElement elem = SetUniqueElement(parent, elementName);
            elem.InnerText = value;
        }

        /// <summary>
        /// Throws if the element is missing. The value is taken from InnerText, so an empty element
        /// gives an empty string.
        /// </summary>
        public virtual void ReadString(XmlElement parent,
            string elementName, out string value)
        {
            XmlElement elem = GetUniqueElement(parent, elementName);
            value = elem.InnerText;
        }

        public virtual void WriteInt(XmlElement parent,
            string elementName, int value)
        {
            XmlElement elem = SetUniqueElement(parent, elementName);
            elem.InnerText = value.ToString();
        }

        /// <summary>
        /// Convert uses the current culture and throws on empty or non-numeric text, or on values
        /// outside the Int32 range.
        /// </summary>
        public virtual void ReadInt(XmlElement parent,
            string elementName, out int value)
        {
            XmlElement elem = GetUniqueElement(parent, elementName);
            value = Convert.ToInt32(elem.InnerText);
        }

        /// <summary>
        /// ToString here and Convert.ToSingle when reading both use the current culture, so a file
        /// written under a comma decimal culture may not read back under a dot decimal one.
        /// </summary>
        public virtual void WriteFloat(XmlElement parent,
            string elementName, float value)
        {
            XmlElement elem = SetUniqueElement(parent, elementName);
            elem.InnerText = value.ToString();
        }

        public virtual void ReadFloat(XmlElement parent,
            string elementName, out float value)
        {
            XmlElement elem = GetUniqueElement(parent, elementName);
            value = Convert.ToSingle(elem.InnerText);
        }

        public virtual void WriteGuid(XmlElement parent,
            string elementName, Guid value)
        {
            XmlElement elem = SetUniqueElement(parent, elementName);
            elem.InnerText = value.ToString();
        }

        /// <summary>
        /// Throws a FormatException if the text is not a valid GUID.
        /// </summary>
        public virtual void ReadGuid(XmlElement parent,
            string elementName, out Guid value)
        {
            XmlElement elem = GetUniqueElement(parent, elementName);
            value = new Guid(elem.InnerText);
        }

        /// <summary>
        /// Serializes an object to XML. The object is represented in
        /// XML by an element of its own.
        /// </summary>
        /// <param name="parent">The parent element who will contain
        /// the element representing this object.</param>
        /// <param name="elementName">The name of the element that will
        /// represent this object.</param>
        /// <param name="serializer">The object of which a custom
        /// serializer method is called to write data into the element
        /// that represents this object.</param>
        public void WriteObject(XmlElement parent,
            string elementName, IXMLSerializer serializer)
        {
            if (parent == null)
            {
                throw new Exception("parent element must exist");
            }
            if (serializer == null)
            {
                throw new Exception("object serializer must exist");
            }
            XmlElement elem = SetUniqueElement(parent, elementName);
            serializer.WriteObject(this, elem);
        }

        /// <summary>
        /// Serializes a list of objects to XML. Each object is represented
        /// in XML by an element of its own.
        /// </summary>
        /// <param name="parent">The parent element who will contain the
        /// list of elements representing the objects. If listName is not
        /// null, then the list of elements will be contained in a child
        /// element of parent element and this parameter refers to the list
        /// element if listName is not null. Otherwise this parameter
        /// refers to the parent element whom directly contains all the
        /// elements representing the objects.</param>
        /// <param name="listName">The name of an imaginary element that is
        /// used as the parent element for the elements that represent
        /// the objects. If this value is null, then it means that no
        /// such imaginary element exists.</param>
        /// <param name="objectName">The name of the element representing
        /// individual objects.</param>
        /// <param name="nItemNum">The total number of individual objects
        /// to serialize.</param>
        /// <param name="serializer">The object of which a custom
        /// serializer method is called to write data into the element
        /// representing an individual object.</param>
        public void WriteObjectCollection(XmlElement parent,
            string listName, string objectName, int nItemNum,
            IXMLCollectionSerializer serializer)
        {
            if (parent == null)
            {
                throw new Exception("parent element must exist");
            }
            if (objectName == null || objectName.Length == 0)
            {
                throw new Exception("must specify object name");
            }
            if (serializer == null)
            {
                throw new Exception("object serializer must exist");
            }

            // With a list name, the whole list element is recreated, which drops any items written
            // there before.
            XmlElement parentElement = (listName == null) ?
                parent : SetUniqueElement(parent, listName);
            // Without a list name, only the existing children named objectName are removed, so
            // other children of parent survive.
            XmlNodeList oldChildren =
                parentElement.SelectNodes("child::" + objectName);
            foreach (XmlElement old in oldChildren)
            {
                parentElement.RemoveChild(old);
            }
            // Items are appended in index order, and the serializer gets each index so it can
            // write the matching item.
            for (int i = 0; i < nItemNum; i++)
            {
                XmlElement element = m_doc.CreateElement(objectName);
                parentElement.AppendChild(element);
                serializer.WriteObject(this, element, i);
            }
        }

        /// <summary>
        /// Deserializes an object from XML.
        /// </summary>
        /// <param name="parent">The parent element who contains
        /// the element that represent the to-be-deserialized object.</param>
        /// <param name="elementName">The name of the element that
        /// represents this object.</param>
        /// <param name="serializer">The object of which a custom
        /// serializer method is called to read data out of the object's
        /// corresponding element.</param>
        public void ReadObject(XmlElement parent,
            string elementName, IXMLSerializer serializer)
        {
            if (parent == null)
            {
                throw new Exception("parent element must exist");
            }
            if (serializer == null)
            {
                throw new Exception("object serializer must exist");
            }
            XmlElement elem = GetUniqueElement(parent, elementName);
            serializer.ReadObject(this, elem);
        }

        /// <summary>
        /// Deserializes a list of objects from XML.
        /// </summary>
        /// <param name="parent">The parent element who will contain the
        /// list of elements representing the objects. If listName is not
        /// null, then the list of elements will be contained in a child
        /// element of parent element and this parameter refers to the list
        /// element if listName is not null. Otherwise this parameter
        /// refers to the parent element whom directly contains all the
        /// elements representing the objects.</param>
        /// <param name="listName">The name of an imaginary element that is
        /// used as the parent element for the elements that represent
        /// the objects. If this value is null, then it means that no
        /// such imaginary element exists.</param>
        /// <param name="objectName">The name of the element representing
        /// individual objects.</param>
        /// <param name="serializer">The object of which a custom
        /// serializer method is called to read data out of the element
        /// corresponding to an individual object.</param>
        public void ReadObjectCollection(XmlElement parent,
            string listName, string objectName,
            IXMLCollectionSerializer serializer)
        {
            if (parent == null)
            {
                throw new Exception("parent element must exist");
            }
            if (objectName == null || objectName.Length == 0)
            {
                throw new Exception("must specify object name");
            }
            if (serializer == null)
            {
                throw new Exception("object serializer must exist");
            }

            // GetUniqueElement throws when the list element is missing, so this null check only
            // matters if listName is null.
            XmlElement parentElement = listName == null ?
                parent : GetUniqueElement(parent, listName);
            if (parentElement == null)
            {
                throw new Exception("failed to find element '" + listName + "'");
            }
            // No matching children means the serializer is never called, with no error. Items come
            // back in document order with indexes 0, 1, 2 and so on.
            XmlNodeList list = parentElement.SelectNodes(
                "child::" + objectName);
            for (int i = 0; i < list.Count; i++)
            {
                XmlElement item = (XmlElement)list[i];
                serializer.ReadObject(this, item, i);
            }
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Returns null only for a null name and throws when the element is absent. With a null
        /// parent it matches the document root, comparing names without regard to case.
        /// </summary>
        protected XmlElement GetUniqueElement(XmlElement parent,
            string elementName)
        {
            if (elementName == null)
            {
                return null;
            }
            XmlElement elem = null;
            if (parent == null)
            {
                elem = (m_doc.DocumentElement == null) ? null :
                    (string.Compare(m_doc.DocumentElement.Name,
                    elementName, true) == 0 ? m_doc.DocumentElement : null);
            }
            else
            {
                // Only direct children are searched, and the name is put into an XPath expression,
                // so it must be a valid element name.
                elem = parent.SelectSingleNode("child::" +
                    elementName) as XmlElement;
            }
            if (elem == null)
            {
                throw new Exception("failed to find element '" +
                    elementName + "'");
            }
            return elem;
        }

        /// <summary>
        /// Creates the element new each time. With a null parent it replaces the document root;
        /// otherwise it removes all children of that name before appending.
        /// </summary>
        protected XmlElement SetUniqueElement(XmlElement parent,
            string elementName)
        {
            if (elementName == null)
            {
                return null;
            }
            XmlElement elem = m_doc.CreateElement(elementName);
            if (elem == null)
            {
                throw new Exception("failed to create element '" +
                    elementName + "'");
            }
            if (parent == null)
            {
                if (m_doc.DocumentElement != null)
                {
                    // An XML document may have only one root element, so the old root is removed
                    // before the new one is added.
                    m_doc.RemoveChild(m_doc.DocumentElement);
                }
                m_doc.AppendChild(elem);
            }
            else
            {
                XmlNodeList oldChildren = parent.SelectNodes("child::" + elementName);
                foreach (XmlElement old in oldChildren)
                {
                    parent.RemoveChild(old);
                }
                parent.AppendChild(elem);
            }
            return elem;
        }
        #endregion

        #region interface
        public interface IXMLCollectionSerializer
        {
            void ReadObject(XmlStorage store, XmlElement element, int index);
            void WriteObject(XmlStorage store, XmlElement element, int index);
        }

        public interface IXMLSerializer
        {
            void ReadObject(XmlStorage store, XmlElement element);
            void WriteObject(XmlStorage store, XmlElement element);
        }
        #endregion

        #region private data
        private XmlDocument m_doc;
        #endregion
    }
}
