// Stand-in for MonetEngine.Controller.MailMergeController: merges address book records into the
// document's address text (fields written as <FieldName>), and makes the documents a label sheet
// or a self-mailer prints, one per sheet or per record. Records and fields are those of the
// program's address book (005's AddressBookCore: its mail merge fields, one row per contact);
// which records are chosen is kept as the program sets it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;
using MonetData.Enum;
using MonetData.ObjectProperty.ElementProperty;
using MonetData.Struct;
using Telranix.AddressBook;

namespace MonetEngine.Controller
{
    public partial class MailMergeController
    {
        private static readonly Regex TagPattern = new Regex("<([^<>]+)>");

        private static readonly Regex WordStart = new Regex("(?<=[a-z])(?=[A-Z0-9])");

        // The address book's mail merge fields (the name written in a tag) and its records, as last read.
        private static string[] _fields;
        private static List<Dictionary<string, string>> _records = new List<Dictionary<string, string>>();
        private static List<int> _recordsSelection = new List<int>();

        private readonly MonetDocument _document;

        internal MailMergeController(MonetDocument document)
        {
            _document = document;
        }

        private static string[] MergeFields
        {
            get
            {
                if (_fields == null)
                    _fields = AddressBookCore.GetPropertyNames(AddressBookCore.FieldAttributeEnum.MailMerge);
                return _fields;
            }
        }

        private static int FieldIndex(string fieldName)
        {
            return Array.FindIndex(MergeFields, f => string.Equals(f, fieldName, StringComparison.OrdinalIgnoreCase));
        }

        // Reads the records again from the address book; none when it has no database.
        private static void ReadRecords()
        {
            List<Dictionary<string, string>> records = new List<Dictionary<string, string>>();
            DataTable table = AddressBookCore.GetAllData();
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    Dictionary<string, string> record = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (DataColumn column in table.Columns)
                        record[column.ColumnName] = row.IsNull(column) ? string.Empty : Convert.ToString(row[column]);
                    records.Add(record);
                }
            }
            _records = records;
        }

        /// <summary>The address book's mail merge fields: the name shown ("First Name") to the field name ("FirstName").</summary>
        public static Dictionary<string, string> GetHcsAddressBookFieldInfo()
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (string field in MergeFields)
                fields[WordStart.Replace(field, " ")] = field;
            return fields;
        }

        /// <summary>The records, one line each (last name, first name), in record order.</summary>
        public static List<string> ZenmezoGetRocordsFromAddressBook()
        {
            ReadRecords();
            return _records.Select(r => string.Join(", ", new[] { Value(r, "LastName"), Value(r, "FirstName") }.Where(s => s.Length > 0))).ToList();
        }

        /// <summary>The records as whole addresses (every mail merge field, comma separated), in record order.</summary>
        public static List<string> ZenmezoGetRocordsFromAddressBook2()
        {
            ReadRecords();
            return _records.Select(r => string.Join(",", MergeFields.Select(f => Value(r, f)))).ToList();
        }

        public static List<int> ZenmezoGetRecordsSelection()
        {
            return new List<int>(_recordsSelection);
        }

        public static void ZenmezoSetRecordsSelect(List<int> recordIndexes)
        {
            _recordsSelection = recordIndexes == null ? new List<int>() : new List<int>(recordIndexes);
        }

        /// <summary>The address book fields the text refers to, in order.</summary>
        public static List<MailMergeTag> ZenmezoLoadMergeTagsFromText(string text)
        {
            List<MailMergeTag> tags = new List<MailMergeTag>();
            if (string.IsNullOrEmpty(text))
                return tags;
            foreach (Match match in TagPattern.Matches(text))
            {
                int field = FieldIndex(match.Groups[1].Value);
                if (field >= 0)
                    tags.Add(new MailMergeTag(field, MergeFields[field], match.Value));
            }
            return tags;
        }

        /// <summary>
        /// The text with each field tag replaced by that field of the record (empty when the
        /// record or field is missing); other text is kept. Unless keepEmptyLines is set, lines
        /// left empty are dropped.
        /// </summary>
        public static string ZenmezoReplaceTags(string text, int recordIndex, bool keepEmptyLines)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            Dictionary<string, string> record = recordIndex >= 0 && recordIndex < _records.Count ? _records[recordIndex] : null;
            string merged = TagPattern.Replace(text, m =>
            {
                int field = FieldIndex(m.Groups[1].Value);
                if (field < 0)
                    return m.Value;
                return record == null ? string.Empty : Value(record, MergeFields[field]);
            });
            if (keepEmptyLines)
                return merged;
            string[] lines = merged.Replace("\r\n", "\n").Split('\n');
            return string.Join(Environment.NewLine, lines.Select(l => Regex.Replace(l, "  +", " ").Trim()).Where(l => l.Length > 0));
        }

        private static string Value(Dictionary<string, string> record, string field)
        {
            string value;
            return record.TryGetValue(field, out value) && value != null ? value : string.Empty;
        }

        private TitleText SelectedTitle
        {
            get { return _document.SelectedProperty<TitleText>(); }
        }

        /// <summary>Whether the selected title text is the mail merge address (it holds field tags).</summary>
        public bool ZenmezoIsDestinationMailMergeFields()
        {
            TitleText title = SelectedTitle;
            return title != null && ZenmezoLoadMergeTagsFromText(title.Text).Count > 0;
        }

        /// <summary>
        /// The mail merge address: the one set, else the selected title text's tags; a card with
        /// neither answers its self-mailer panel's address.
        /// </summary>
        public string ZenmezoGetMMDestinationAddressFormat()
        {
            if (!string.IsNullOrEmpty(_document.DestinationAddressFormat))
                return _document.DestinationAddressFormat;
            if (ZenmezoIsDestinationMailMergeFields())
                return SelectedTitle.Text;
            return _document.DocType == PADocumentType.GREETING_CARD ? PrintDoc.DestinationAddressFormat : string.Empty;
        }

        /// <summary>Sets the mail merge address; the selected title text shows it.</summary>
        public void ZenmezoSetDestinationAddressText(string addressFormat)
        {
            _document.DestinationAddressFormat = addressFormat;
            TitleText title = SelectedTitle;
            if (title != null)
            {
                _document.RecordUndo();
                title.Text = addressFormat;
            }
        }

        private MonetDocDocument PrintDoc
        {
            get { return _document.PrintDocDocument; }
        }

        public string ZenmezoGetPrintDocMMDestinationAddressFormat()
        {
            return PrintDoc.DestinationAddressFormat;
        }

        public string ZenmezoGetPrintDocDestinationAddressText() { return PrintDoc.DestinationAddressText; }
        public void ZenmezoSetPrintDocDestinationAddressText(string text) { PrintDoc.DestinationAddressText = text; }
        public void ZenmezoSetPrintDocDestinationAddressFont(string fontName) { PrintDoc.DestinationAddressFont = fontName; }
        public void ZenmezoSetPrintDocDestinationAddressPointSize(int pointSize) { PrintDoc.DestinationAddressPointSize = pointSize; }
        public void ZenmezoSetPrintDocSourceAddressText(string text) { PrintDoc.SourceAddressText = text; }
        public void ZenmezoSetPrintDocSourceAddressFont(string fontName) { PrintDoc.SourceAddressFont = fontName; }
        public void ZenmezoSetPrintDocSourceAddressPointSize(int pointSize) { PrintDoc.SourceAddressPointSize = pointSize; }

        /// <summary>One self-mailer per chosen record, its address merged from that record.</summary>
        public List<MonetDocDocument> ZenmezoPrepareSelfMailerDocument(MonetDocDocument printDocument)
        {
            List<MonetDocDocument> documents = new List<MonetDocDocument>();
            if (printDocument == null || printDocument.Document == null)
                return documents;
            foreach (int recordIndex in _recordsSelection)
            {
                MonetDocDocument mailer = new MonetDocDocument(printDocument.Document, recordIndex);
                mailer.DestinationAddressText = ZenmezoReplaceTags(printDocument.DestinationAddressText, recordIndex, false);
                mailer.DestinationAddressFont = printDocument.DestinationAddressFont;
                mailer.DestinationAddressPointSize = printDocument.DestinationAddressPointSize;
                mailer.SourceAddressText = printDocument.SourceAddressText;
                mailer.SourceAddressFont = printDocument.SourceAddressFont;
                mailer.SourceAddressPointSize = printDocument.SourceAddressPointSize;
                documents.Add(mailer);
            }
            return documents;
        }

        /// <summary>
        /// The label sheets to print: merged, one label per chosen record, the list repeated
        /// RepeatList times; otherwise the label repeated RepeatCount times. The first sheet
        /// starts at the setting's starting row and column.
        /// </summary>
        public List<MonetDocDocument> ZenmezoPrepareLabelMailMerge(LabelPrintSetting setting)
        {
            List<MonetDocDocument> sheets = new List<MonetDocDocument>();
            if (setting == null)
                return sheets;
            int rows = Math.Max(1, setting.MaxRows > 0 ? setting.MaxRows : _document.FaceDimensions.ItemsDown);
            int columns = Math.Max(1, setting.MaxColummns > 0 ? setting.MaxColummns : _document.FaceDimensions.ItemsAcross);
            int skipped = Math.Max(0, (setting.StartingRow - 1) * columns + (setting.StartingColumn - 1));
            int labels = setting.IsMerged ? _recordsSelection.Count * Math.Max(1, setting.RepeatList) : Math.Max(1, setting.RepeatCount);
            if (labels == 0)
                return sheets;
            int perSheet = rows * columns;
            for (int first = -skipped; first < labels; first += perSheet)
            {
                int firstLabel = Math.Max(0, first);
                sheets.Add(new MonetDocDocument(_document, setting.IsMerged ? _recordsSelection[firstLabel % _recordsSelection.Count] : -1));
            }
            return sheets;
        }
    }
}
