// The stand-in's own file form of a MonetDocument (the native engine's format can't be read here):
// an XML file whose root is <MonetEngineDocument>, holding the document's kind (DocType, and
// DocumentResourceBasedType for folded cards), its sheet (FaceDimensions: page size, margins, the
// item size and items across and down), its pages, its layers, what the user put in the day cells
// of its calendar, and its elements (EngineObject: placement and the MonetData property block).
// Every value is written one way: a class or struct member by member (its public fields and
// read/write properties), a list item by item, a value that converts to and from text as text; a
// value of another type than its member's names its type. So whatever is added to those classes is
// saved too, and a member the file lacks keeps the value a new object has.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using MonetData.Enum;
using MonetData.Struct;

namespace MonetEngine
{
    internal static class DocumentFile
    {
        private const string RootName = "MonetEngineDocument";
        private const string ItemName = "Item";
        private const string TypeName = "Type";
        private const string DateName = "Date";

        public static void Write(MonetDocument document, string fileName)
        {
            XElement cells = new XElement("CalendarCells");
            foreach (KeyValuePair<DateTime, CalendarCellContent> cell in document.CalendarCells)
            {
                XElement item = Element(ItemName, cell.Value, typeof(CalendarCellContent));
                item.SetAttributeValue(DateName, Format(cell.Key));
                cells.Add(item);
            }
            XElement root = new XElement(RootName,
                Element("DocType", document.DocType, typeof(PADocumentType)),
                Element("DocumentResourceBasedType", document.DocumentResourceBasedType, typeof(PADocumentResourceBasedType)),
                Element("FaceDimensions", document.FaceDimensions, typeof(FaceDimensions)),
                Element("Pages", document.Pages, typeof(List<string>)),
                Element("Layers", document.Layers, typeof(List<LayerDesc>)),
                cells,
                Element("Objects", document.Objects, typeof(List<EngineObject>)));
            // Line breaks in texts are written as character references, so they read back as they were.
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, NewLineHandling = NewLineHandling.Entitize, Encoding = new UTF8Encoding(false) };
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
                new XDocument(root).Save(writer);
        }

        /// <summary>
        /// Reads the file into the document; false, leaving the document as it was, when the file
        /// is not in this form.
        /// </summary>
        public static bool Read(MonetDocument document, string fileName)
        {
            try
            {
                XElement root = XDocument.Load(fileName).Root;
                if (root == null || root.Name != RootName)
                    return false;
                PADocumentType docType = (PADocumentType)Value(root.Element("DocType"), typeof(PADocumentType));
                PADocumentResourceBasedType resourceType = (PADocumentResourceBasedType)Value(root.Element("DocumentResourceBasedType"), typeof(PADocumentResourceBasedType));
                FaceDimensions dimensions = (FaceDimensions)Value(root.Element("FaceDimensions"), typeof(FaceDimensions));
                List<string> pages = (List<string>)Value(root.Element("Pages"), typeof(List<string>));
                List<LayerDesc> layers = (List<LayerDesc>)Value(root.Element("Layers"), typeof(List<LayerDesc>));
                Dictionary<DateTime, CalendarCellContent> cells = new Dictionary<DateTime, CalendarCellContent>();
                foreach (XElement item in root.Element("CalendarCells").Elements(ItemName))
                    cells[(DateTime)Parse((string)item.Attribute(DateName), typeof(DateTime))] = (CalendarCellContent)Value(item, typeof(CalendarCellContent));
                List<EngineObject> objects = (List<EngineObject>)Value(root.Element("Objects"), typeof(List<EngineObject>));
                // Texts get the colour surfaces their colours and effects give, as inserted ones do.
                foreach (EngineObject obj in objects)
                    Controller.CustomizeColorController.SetSurfaces(obj);

                document.DocType = docType;
                document.DocumentResourceBasedType = resourceType;
                document.FaceDimensions = dimensions;
                document.Pages.Clear();
                document.Pages.AddRange(pages);
                document.Layers.Clear();
                document.Layers.AddRange(layers);
                LayerDesc current = layers.FirstOrDefault(l => l.IsCurrentLayer) ?? layers.FirstOrDefault();
                document.CurrentLayer = current == null ? 0 : current.LayerIndex;
                document.CalendarCells.Clear();
                foreach (KeyValuePair<DateTime, CalendarCellContent> cell in cells)
                    document.CalendarCells.Add(cell.Key, cell.Value);
                document.Objects.Clear();
                document.Objects.AddRange(objects);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static XElement Element(string name, object value, Type declaredType)
        {
            XElement element = new XElement(name);
            Type type = value.GetType();
            if (type != declaredType)
                element.SetAttributeValue(TypeName, type.FullName);
            if (IsText(type))
            {
                element.Value = Format(value);
            }
            else if (IsList(type))
            {
                Type itemType = ItemType(type);
                foreach (object item in (IList)value)
                {
                    if (item != null)
                        element.Add(Element(ItemName, item, itemType));
                }
            }
            else
            {
                foreach (MemberInfo member in Members(type))
                {
                    object memberValue = GetValue(member, value);
                    if (memberValue != null)
                        element.Add(Element(member.Name, memberValue, MemberType(member)));
                }
            }
            return element;
        }

        private static object Value(XElement element, Type declaredType)
        {
            string typeName = (string)element.Attribute(TypeName);
            Type type = typeName == null ? declaredType : FindType(typeName);
            if (type == null)
                return null;
            if (IsText(type))
                return Parse(element.Value, type);

            object value = Create(type);
            if (IsList(type))
            {
                Type itemType = ItemType(type);
                foreach (XElement item in element.Elements(ItemName))
                {
                    object itemValue = Value(item, itemType);
                    if (itemValue != null)
                        ((IList)value).Add(itemValue);
                }
                return value;
            }
            List<MemberInfo> members = Members(type).ToList();
            foreach (XElement child in element.Elements())
            {
                MemberInfo member = members.FirstOrDefault(m => m.Name == child.Name.LocalName);
                if (member == null)
                    continue;
                object memberValue = Value(child, MemberType(member));
                if (memberValue != null)
                    SetValue(member, value, memberValue);
            }
            return value;
        }

        // Public fields and read/write properties; a struct is read into its boxed copy.
        private static IEnumerable<MemberInfo> Members(Type type)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!field.IsInitOnly && !field.IsLiteral)
                    yield return field;
            }
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetGetMethod() != null && property.GetSetMethod() != null && property.GetIndexParameters().Length == 0)
                    yield return property;
            }
        }

        private static Type MemberType(MemberInfo member)
        {
            FieldInfo field = member as FieldInfo;
            return field != null ? field.FieldType : ((PropertyInfo)member).PropertyType;
        }

        private static object GetValue(MemberInfo member, object target)
        {
            FieldInfo field = member as FieldInfo;
            return field != null ? field.GetValue(target) : ((PropertyInfo)member).GetValue(target, null);
        }

        private static void SetValue(MemberInfo member, object target, object value)
        {
            FieldInfo field = member as FieldInfo;
            if (field != null)
                field.SetValue(target, value);
            else
                ((PropertyInfo)member).SetValue(target, value, null);
        }

        // A new object as its class makes it; one without a constructor that takes nothing is made
        // empty and filled from the file.
        private static object Create(Type type)
        {
            if (type.IsValueType || type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            return FormatterServices.GetUninitializedObject(type);
        }

        private static Type FindType(string fullName)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(fullName);
                if (type != null)
                    return type;
            }
            return null;
        }

        private static bool IsList(Type type)
        {
            return !type.IsArray && typeof(IList).IsAssignableFrom(type);
        }

        private static Type ItemType(Type listType)
        {
            return listType.IsGenericType ? listType.GetGenericArguments()[0] : typeof(object);
        }

        // Numbers, text, dates, enums, and what has a converter from text (colours, rectangles, ...).
        private static bool IsText(Type type)
        {
            return type == typeof(DateTime) || (type != typeof(object) && !IsList(type) && TypeDescriptor.GetConverter(type).CanConvertFrom(typeof(string)));
        }

        private static string Format(object value)
        {
            if (value is double)
                return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is float)
                return ((float)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is DateTime)
                return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
            // An enum by its name, or by its number where it has none.
            if (value is Enum)
                return value.ToString();
            return TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
        }

        private static object Parse(string text, Type type)
        {
            if (type == typeof(double))
                return double.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(float))
                return float.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(DateTime))
                return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
            if (type.IsEnum)
                return Enum.Parse(type, text);
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
        }
    }
}
