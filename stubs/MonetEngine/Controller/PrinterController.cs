// Stand-in for MonetEngine.Controller.PrinterController: the printers and their settings as .NET
// sees them (System.Drawing.Printing), the print settings of a document, and printing. The pages
// print blank, as the native renderer is not here; a self-mailer prints its address texts (those
// of the sheet handed over, else the document's own). There is no printer driver dialog here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using MonetData.ObjectProperty.ElementProperty;
using MonetData.Struct;

namespace MonetEngine.Controller
{
    public partial class PrinterController
    {
        // DEVMODE values.
        private const short DMORIENT_PORTRAIT = 1;
        private const short DMORIENT_LANDSCAPE = 2;
        private const short DMCOLOR_MONOCHROME = 1;
        private const short DMCOLOR_COLOR = 2;
        private const int DMMEDIA_STANDARD = 1;
        private const int DMMEDIA_TRANSPARENCY = 2;
        private const int DMMEDIA_GLOSSY = 3;

        private static bool _highQualityPrint;
        private static readonly Dictionary<string, PrinterSetting> _settings = new Dictionary<string, PrinterSetting>();

        public static bool GetHighQualityPrintFlag()
        {
            return _highQualityPrint;
        }

        public static void SetHighQualityPrintFlag(bool highQuality)
        {
            _highQualityPrint = highQuality;
        }

        public static bool GetInstalledPrinterList(ref List<string> printers)
        {
            printers = new List<string>();
            foreach (string name in PrinterSettings.InstalledPrinters)
                printers.Add(name);
            return true;
        }

        private static PrinterSettings Printer(string printerName)
        {
            PrinterSettings printer = new PrinterSettings();
            if (!string.IsNullOrEmpty(printerName))
                printer.PrinterName = printerName;
            return printer;
        }

        public static bool GetPrinterInfo(string printerName, ref PrinterInfo info)
        {
            PrinterSettings printer = Printer(printerName);
            if (!printer.IsValid)
                return false;
            info = new PrinterInfo();
            info.Status = "Ready";
            info.Type = printer.PrinterName;
            info.Where = string.Empty;
            info.PortName = string.Empty;
            info.Comment = string.Empty;
            info.Copies = printer.Copies;
            info.Collate = printer.Collate;
            return true;
        }

        /// <summary>The settings kept for the printer (the default printer for null), or else the printer's own.</summary>
        public static bool GetPrinterSetting(string printerName, ref PrinterSetting setting)
        {
            PrinterSettings printer = Printer(printerName);
            PrinterSetting kept;
            if (_settings.TryGetValue(printer.PrinterName, out kept))
            {
                setting = kept.Clone();
                return true;
            }
            setting = new PrinterSetting();
            setting.PrinterName = printer.PrinterName;
            setting.MediaType = DMMEDIA_STANDARD;
            if (!printer.IsValid)
                return false;
            PageSettings page = printer.DefaultPageSettings;
            setting.Orientation = page.Landscape ? DMORIENT_LANDSCAPE : DMORIENT_PORTRAIT;
            setting.PaperSize = (short)page.PaperSize.RawKind;
            // Hundredths of an inch to tenths of a millimetre.
            setting.PaperWidth = (short)Math.Round(page.PaperSize.Width * 2.54);
            setting.PaperLength = (short)Math.Round(page.PaperSize.Height * 2.54);
            setting.FormName = page.PaperSize.PaperName;
            setting.DefaultSource = (short)page.PaperSource.RawKind;
            setting.Color = page.Color ? DMCOLOR_COLOR : DMCOLOR_MONOCHROME;
            setting.PrintQuality = (short)page.PrinterResolution.Kind;
            setting.YResolution = (short)page.PrinterResolution.Y;
            setting.Copies = printer.Copies;
            setting.Collate = printer.Collate ? PrinterSetting.DMCOLLATE_TRUE : PrinterSetting.DMCOLLATE_FALSE;
            setting.Duplex = (short)printer.Duplex;
            setting.Scale = 100;
            return true;
        }

        /// <summary>Keeps the settings for their printer.</summary>
        public static void SetPrinterSetting(PrinterSetting setting)
        {
            if (setting != null && setting.PrinterName != null)
                _settings[setting.PrinterName] = setting.Clone();
        }

        // There is no printer driver here to show its own dialog, so nothing is changed.
        public static bool PopupPrinterPropertyUI(IntPtr owner, ref PrinterSetting setting)
        {
            return false;
        }

        /// <summary>The Windows standard media types, which every driver takes.</summary>
        public static bool GetPrinterMediaTypeList(string printerName, string portName, ref List<int> mediaTypes)
        {
            mediaTypes = new List<int> { DMMEDIA_STANDARD, DMMEDIA_TRANSPARENCY, DMMEDIA_GLOSSY };
            return true;
        }

        public static bool GetPrinterMediaTypeNameList(string printerName, string portName, ref List<string> mediaTypeNames)
        {
            mediaTypeNames = new List<string> { "Plain Paper", "Transparency", "Glossy Paper" };
            return true;
        }

        public static bool GetPrinterSettingMediaType(ref PrinterSetting setting, ref int mediaType)
        {
            if (setting == null)
                return false;
            mediaType = setting.MediaType;
            return true;
        }

        public static bool SetPrinterSettingMediaType(ref PrinterSetting setting, int mediaType)
        {
            if (setting == null)
                return false;
            setting.MediaType = mediaType;
            return true;
        }

        public static bool GetPrintOrientationDesc(string printerName, ref List<PrintOrientationDesc> orientations)
        {
            orientations = new List<PrintOrientationDesc>
            {
                new PrintOrientationDesc(0, PrintOrientationDesc.DMORIENT_PORTRAIT, "Portrait"),
                new PrintOrientationDesc(1, PrintOrientationDesc.DMORIENT_LANDSCAPE, "Landscape")
            };
            return true;
        }

        public static bool GetPrintPaperSourceDesc(string printerName, ref List<PrintPaperSourceDesc> paperSources)
        {
            paperSources = new List<PrintPaperSourceDesc>();
            PrinterSettings printer = Printer(printerName);
            if (!printer.IsValid)
                return false;
            int id = 0;
            foreach (PaperSource source in printer.PaperSources)
                paperSources.Add(new PrintPaperSourceDesc(id++, (short)source.RawKind, source.SourceName));
            return true;
        }

        // The engine gives the print setting's width and height the other way round from the
        // page: a portrait 8.5 x 11 page as 11 x 8.5, which the print setup swaps back, and a
        // landscape 11 x 8.5 page as the 8.5 x 11 paper it prints on.
        public static bool GetPrintSettingWidth(MonetDocument document, ref double width)
        {
            width = document.FaceDimensions.canvasProps.Height;
            return true;
        }

        public static bool GetPrintSettingHeight(MonetDocument document, ref double height)
        {
            height = document.FaceDimensions.canvasProps.Width;
            return true;
        }

        // A page wider than tall (a wide card's sheet) prints landscape.
        public static bool GetPrintSettingOrientation(MonetDocument document, ref bool isLandscape)
        {
            isLandscape = document.PageWidth > document.PageHeight;
            return true;
        }

        public static bool GetPrintSettingRotate(MonetDocument document, ref bool rotate)
        {
            rotate = document.PrintRotate;
            return true;
        }

        public static void SetPrintSettingFitPage(MonetDocument document, bool fitPage)
        {
            document.PrintFitPage = fitPage;
        }

        public static void SetPrintSettingZoom(MonetDocument document, double zoom)
        {
            document.PrintZoom = zoom;
        }

        /// <summary>
        /// The document's label settings, made on first use from its sheet: a full sheet from
        /// the top left label, merged with the address book when a text of it holds field tags.
        /// </summary>
        public static LabelPrintSetting ZenmezoGetLabelPrintSetting(MonetDocument document)
        {
            if (document.LabelPrintSetting == null)
            {
                int rows = Math.Max(1, document.FaceDimensions.ItemsDown);
                int columns = Math.Max(1, document.FaceDimensions.ItemsAcross);
                LabelPrintSetting setting = new LabelPrintSetting();
                setting.IsMerged = document.Objects.Any(o => o.Property is TitleText
                    && MailMergeController.ZenmezoLoadMergeTagsFromText(((TitleText)o.Property).Text).Count > 0);
                setting.MaxRows = rows;
                setting.MaxColummns = columns;
                setting.MaxRepeatCount = rows * columns;
                setting.RepeatCount = rows * columns;
                setting.RepeatList = 1;
                setting.Denominator = 1;
                setting.StartingRow = 1;
                setting.StartingColumn = 1;
                document.LabelPrintSetting = setting;
            }
            return document.LabelPrintSetting;
        }

        /// <summary>The paper (DEVMODE paper code, or the user size in tenths of mm), source and orientation of the setting.</summary>
        private static void ApplyPage(PrintDocument job, PrinterSetting setting)
        {
            PageSettings page = job.DefaultPageSettings;
            foreach (PaperSize paper in job.PrinterSettings.PaperSizes)
                if (paper.RawKind == setting.PaperSize)
                    page.PaperSize = paper;
            if (setting.PaperSize == PrintPaperSizeDesc.DMPAPER_USER && setting.PaperWidth > 0 && setting.PaperLength > 0)
                page.PaperSize = new PaperSize("Custom", (int)(setting.PaperWidth / 2.54), (int)(setting.PaperLength / 2.54));
            foreach (PaperSource source in job.PrinterSettings.PaperSources)
                if (source.RawKind == setting.DefaultSource)
                    page.PaperSource = source;
            if (setting.Orientation > 0)
                page.Landscape = setting.Orientation == 2;
        }

        /// <summary>
        /// Prints the view's document on the printer of the settings: the pages of the dialog's
        /// range (all pages without one), or the sheet a PrintDocumentOnDocDocument handed over.
        /// False when the printer can't be used.
        /// </summary>
        public static bool DoPrint(MonetView view, PrinterSetting setting, PrintDialogSetting dialogSetting)
        {
            MonetDocument document = view == null ? null : view.Document;
            if (document == null)
                return false;
            MonetDocDocument sheet = document.PrintSource;
            int fromPage = 1, toPage = sheet != null ? 1 : document.Pages.Count;
            if (dialogSetting != null && dialogSetting.FromPage > 0)
            {
                fromPage = Math.Max(fromPage, dialogSetting.FromPage);
                toPage = Math.Min(toPage, dialogSetting.ToPage > 0 ? dialogSetting.ToPage : toPage);
            }
            if (fromPage > toPage)
                return false;

            using (PrintDocument job = new PrintDocument())
            {
                if (setting != null && !string.IsNullOrEmpty(setting.PrinterName))
                    job.PrinterSettings.PrinterName = setting.PrinterName;
                if (!job.PrinterSettings.IsValid)
                    return false;
                job.DocumentName = System.IO.Path.GetFileNameWithoutExtension(document.LayoutPath ?? string.Empty);
                if (setting != null)
                {
                    if (setting.Copies > 0)
                        job.PrinterSettings.Copies = setting.Copies;
                    job.PrinterSettings.Collate = setting.Collate == PrinterSetting.DMCOLLATE_TRUE;
                }
                job.DefaultPageSettings.Landscape = document.PageWidth > document.PageHeight;
                if (setting != null)
                    ApplyPage(job, setting);
                if (dialogSetting != null)
                    job.PrinterSettings.PrintToFile = dialogSetting.PrintToFile;

                int page = fromPage;
                job.PrintPage += (sender, e) =>
                {
                    if (view.ShowPrintDocSelfMailerLayer)
                        DrawAddresses(sheet ?? document.PrintDocDocument, e);
                    page++;
                    e.HasMorePages = page <= toPage;
                };
                try
                {
                    job.Print();
                    return true;
                }
                catch (InvalidPrinterException)
                {
                    return false;
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    return false;
                }
            }
        }

        // The return address at the top left, the destination address in the middle of the page.
        private static void DrawAddresses(MonetDocDocument sheet, PrintPageEventArgs e)
        {
            DrawText(e.Graphics, sheet.SourceAddressText, sheet.SourceAddressFont, sheet.SourceAddressPointSize,
                new PointF(e.MarginBounds.Left, e.MarginBounds.Top));
            DrawText(e.Graphics, sheet.DestinationAddressText, sheet.DestinationAddressFont, sheet.DestinationAddressPointSize,
                new PointF(e.MarginBounds.Left + e.MarginBounds.Width / 3f, e.MarginBounds.Top + e.MarginBounds.Height / 2f));
        }

        private static void DrawText(Graphics graphics, string text, string fontName, int pointSize, PointF at)
        {
            if (string.IsNullOrEmpty(text))
                return;
            using (Font font = new Font(string.IsNullOrEmpty(fontName) ? FontFamily.GenericSansSerif.Name : fontName, pointSize > 0 ? pointSize : 12, GraphicsUnit.Point))
                graphics.DrawString(text, font, Brushes.Black, at);
        }
    }
}
