using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MonetData.Enum.PrintingConfig;

namespace ZENMEZOPrinterSettings
{
    /// <summary>
    /// The answers the two-sided and the envelope printing wizards store per printer. They are kept
    /// in one XML file in the program data folder: one Printer element per printer name, holding a
    /// Duplex and an Envelope element once the matching wizard has been finished for that printer.
    /// Values are stored as numbers, since several enum members share one value.
    /// </summary>
    public static class ZENMEZOPrinterSettings
    {
        private const string DuplexSection = "Duplex";
        private const string EnvelopeSection = "Envelope";

        /// <summary>
        /// Path of the settings file; it is created on the first save.
        /// </summary>
        public static string StorePath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ZENMEZO", "PrinterSettings.xml");

        /// <summary>
        /// True when the two-sided wizard has stored its answers for this printer.
        /// </summary>
        public static bool CheckDuplexDatabase(string printerName)
        {
            return FindSection(Load(), printerName, DuplexSection) != null;
        }

        /// <summary>
        /// True when the envelope wizard has stored its answers for this printer.
        /// </summary>
        public static bool CheckEnvelopeDatabase(string printerName)
        {
            return FindSection(Load(), printerName, EnvelopeSection) != null;
        }

        public static void SaveDuplexSettings(string printerName, PrinterType printerType, PaperFedFrom paperFedFrom,
            LineUpPaper lineUpPaper, XPageWas xPageWas, ArrowsPrinted arrowsPrinted)
        {
            Save(printerName, new XElement(DuplexSection,
                new XElement("PrinterType", (int)printerType),
                new XElement("PaperFedFrom", (int)paperFedFrom),
                new XElement("LineUpPaper", (int)lineUpPaper),
                new XElement("XPageWas", (int)xPageWas),
                new XElement("ArrowsPrinted", (int)arrowsPrinted)));
        }

        /// <summary>
        /// Reads the stored two-sided answers; returns false, with every answer 0, when the printer
        /// has none.
        /// </summary>
        public static bool ReadDuplexSettings(string printerName, out PrinterType printerType, out PaperFedFrom paperFedFrom,
            out LineUpPaper lineUpPaper, out XPageWas xPageWas, out ArrowsPrinted arrowsPrinted)
        {
            XElement section = FindSection(Load(), printerName, DuplexSection);
            printerType = (PrinterType)ReadValue(section, "PrinterType");
            paperFedFrom = (PaperFedFrom)ReadValue(section, "PaperFedFrom");
            lineUpPaper = (LineUpPaper)ReadValue(section, "LineUpPaper");
            xPageWas = (XPageWas)ReadValue(section, "XPageWas");
            arrowsPrinted = (ArrowsPrinted)ReadValue(section, "ArrowsPrinted");
            return section != null;
        }

        public static void SaveEnvelopeSettings(string printerName, PaperFedFrom paperFedFrom, AddressInsert addressInsert,
            EnvelopeInsert envelopeInsert, LineUpPaper lineUpPaper)
        {
            Save(printerName, new XElement(EnvelopeSection,
                new XElement("PaperFedFrom", (int)paperFedFrom),
                new XElement("AddressInsert", (int)addressInsert),
                new XElement("EnvelopeInsert", (int)envelopeInsert),
                new XElement("LineUpPaper", (int)lineUpPaper)));
        }

        /// <summary>
        /// Reads the stored envelope answers; returns false, with every answer 0, when the printer
        /// has none.
        /// </summary>
        public static bool ReadEnvelopeSettings(string printerName, out PaperFedFrom paperFedFrom, out AddressInsert addressInsert,
            out EnvelopeInsert envelopeInsert, out LineUpPaper lineUpPaper)
        {
            XElement section = FindSection(Load(), printerName, EnvelopeSection);
            paperFedFrom = (PaperFedFrom)ReadValue(section, "PaperFedFrom");
            addressInsert = (AddressInsert)ReadValue(section, "AddressInsert");
            envelopeInsert = (EnvelopeInsert)ReadValue(section, "EnvelopeInsert");
            lineUpPaper = (LineUpPaper)ReadValue(section, "LineUpPaper");
            return section != null;
        }

        /// <summary>
        /// A missing or unreadable file counts as an empty store, so every printer then starts its
        /// wizard.
        /// </summary>
        private static XElement Load()
        {
            try
            {
                if (File.Exists(StorePath))
                {
                    return XDocument.Load(StorePath).Root;
                }
            }
            catch (Exception)
            {
            }
            return new XElement("PrinterSettings");
        }

        private static XElement FindPrinter(XElement root, string printerName)
        {
            return root.Elements("Printer").FirstOrDefault(p => (string)p.Attribute("Name") == (printerName ?? ""));
        }

        private static XElement FindSection(XElement root, string printerName, string section)
        {
            XElement printer = FindPrinter(root, printerName);
            return (printer == null) ? null : printer.Element(section);
        }

        private static int ReadValue(XElement section, string name)
        {
            int value = 0;
            if (section != null)
            {
                int.TryParse((string)section.Element(name), out value);
            }
            return value;
        }

        /// <summary>
        /// Replaces the printer's section of the same name and writes the whole file back.
        /// </summary>
        private static void Save(string printerName, XElement section)
        {
            XElement root = Load();
            XElement printer = FindPrinter(root, printerName);
            if (printer == null)
            {
                printer = new XElement("Printer", new XAttribute("Name", printerName ?? ""));
                root.Add(printer);
            }
            XElement old = printer.Element(section.Name);
            if (old != null)
            {
                old.Remove();
            }
            printer.Add(section);

            Directory.CreateDirectory(Path.GetDirectoryName(StorePath));
            new XDocument(root).Save(StorePath);
        }
    }
}
