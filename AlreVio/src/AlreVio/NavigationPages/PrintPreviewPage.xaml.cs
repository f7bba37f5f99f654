using System.Globalization;
using System.Windows;
using System.Windows.Controls;

using AlreVio.UserControls.PrintSetting;
using AlreVio.Windows;
using AlreVio.ZenmezoUserExperience;
using MonetData.Enum;
using MonetData.Enum.PrintingConfig;
using MonetData.Struct;
using MonetEngine;
using MonetEngine.Controller;
using MonetFramework;
using PrintArtistNetShell.UserControls;
using PrintArtistNetShell.Windows;
using Telranix.ZENMEZO.Data;

namespace AlreVio.NavigationPages
{
    /// <summary>
    /// The print preview: shows the document as it prints, keeps the printer setting the print
    /// uses and prints through the engine's PrinterController. Labels are driven by a
    /// LabelPrintControl; every other document is driven by the page itself.
    /// </summary>
    public partial class PrintPreviewPage : UserControl, IPrintSettingControl
    {
        /// <summary>
        /// Millimetres per inch.
        /// </summary>
        public const double Inch2millimeter = 25.4;

        private MonetPreviewView _preview = null;
        private IPrintSettingControl _settingControl = null;
        private PrintDocumentOnDocDocument _printDoc = null;

        public PrintPreviewPage()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// The view of the document being printed, as handed over by the art studio.
        /// </summary>
        public MonetView ViewHost { get; private set; }

        public MonetDocument Document
        {
            get { return ViewHost.Document; }
        }

        /// <summary>
        /// The printer setting every print from this page uses; print setup replaces it.
        /// </summary>
        public PrinterSetting PrinterSetting { get; set; }

        /// <summary>
        /// Set when a print asked the user to turn the paper over for the second side, so that the
        /// caller can ask whether the two-sided print came out right.
        /// </summary>
        public bool HasDuplexPrintingAnimation { get; set; }

        #endregion

        #region Page

        /// <summary>
        /// Shows the preview of the view's document with the current default printer. Labels get
        /// the label setting panel; the other documents are driven by this page.
        /// </summary>
        public void ReloadPrintPreview(MonetView view)
        {
            LeavePreview();

            ViewHost = view;
            HasDuplexPrintingAnimation = false;
            PageIndex = 0;

            // The printer chosen in an earlier preview or through print setup stays; the first
            // preview starts with the default printer.
            if (PrinterSetting == null)
            {
                PrinterSetting setting = new PrinterSetting();
                PrinterController.GetPrinterSetting(null, ref setting);
                PrinterSetting = setting;
            }
            PrinterController.SetPrinterSetting(PrinterSetting);

            bool isEnvelope = NeedEnvelopeConfig;
            _btnAddress.Visibility = isEnvelope ? Visibility.Visible : Visibility.Collapsed;
            _btnEnvelope.Visibility = isEnvelope ? Visibility.Visible : Visibility.Collapsed;
            _btnTwoSided.Visibility = NeedDuplexConfig ? Visibility.Visible : Visibility.Collapsed;
            _btnSelfMailer.Visibility = (FoldFormat != PrintFoldFormat.NONE) ? Visibility.Visible : Visibility.Collapsed;

            if (Document.DocType == PADocumentType.LABEL)
            {
                LabelPrintControl labelControl = new LabelPrintControl();
                labelControl.SetParentPrintPage(this);
                _settingHost.Content = labelControl;
                _settingControl = labelControl;
            }
            else
            {
                _settingHost.Content = null;
                _settingControl = this;
            }
            // The setting control is known before it initializes, since its first merge refreshes
            // the preview through this page.
            _settingControl.Initialize();
        }

        /// <summary>
        /// Rebuilds the preview of the document as it prints now, with its page number, printer
        /// and paper.
        /// </summary>
        public void RefreshPreview()
        {
            SetMessage(null);

            _previewHost.Child = null;
            _preview = MonetPreviewView.CreatePreview(Document, PreviewType.eDocumentPreview);
            _previewHost.Child = _preview;

            _txtPage.Text = string.Format(App.StrDict["strPageOf"], _settingControl.PageIndex + 1, _settingControl.PageCount);
            _btnPrevPage.IsEnabled = _settingControl.PageIndex > 0;
            _btnNextPage.IsEnabled = _settingControl.PageIndex < _settingControl.PageCount - 1;

            _btnPrinter.DataContext = string.IsNullOrEmpty(PrinterSetting.PrinterName) ? "(No Printer Found)" : PrinterSetting.PrinterName;
            string paperDesc = "";
            string paperSize = "";
            _settingControl.GetPaperDesc(ref paperDesc, ref paperSize);
            _txtPaper.Text = paperSize;
        }

        /// <summary>
        /// Shows a message in place of the preview; null or empty hides the message again.
        /// </summary>
        public void SetMessage(string message)
        {
            _txtMessage.Text = message;
            _txtMessage.Visibility = string.IsNullOrEmpty(message) ? Visibility.Collapsed : Visibility.Visible;
            if (!string.IsNullOrEmpty(message))
            {
                _previewHost.Child = null;
            }
        }

        #endregion

        #region IPrintSettingControl (documents other than labels)

        PrintPreviewPage IPrintSettingControl.PrintPage
        {
            get { return this; }
            set { }
        }

        public int PageCount
        {
            get
            {
                int count = 0;
                ViewHost.FaceNavigationController.GetPageCount(ref count);
                return count;
            }
        }

        public int PageIndex { get; set; }

        /// <summary>
        /// Cards, postcards and booklets print on both sides of the paper.
        /// </summary>
        public bool NeedDuplexConfig
        {
            get
            {
                PADocumentType docType = Document.DocType;
                return docType == PADocumentType.GREETING_CARD || docType == PADocumentType.POSTCARD || docType == PADocumentType.BOOKLET;
            }
        }

        public bool NeedEnvelopeConfig
        {
            get { return Document.DocType == PADocumentType.ENVELOPE; }
        }

        /// <summary>
        /// A card is a sheet folded once and printed on both sides, a quarter-fold card (tall or
        /// wide) one folded twice; the other documents are flat.
        /// </summary>
        public PrintFoldFormat FoldFormat
        {
            get
            {
                if (Document.DocType != PADocumentType.GREETING_CARD)
                    return PrintFoldFormat.NONE;
                PADocumentResourceBasedType fold = Document.DocumentResourceBasedType;
                return (fold == PADocumentResourceBasedType.quarterFoldTall || fold == PADocumentResourceBasedType.quarterFoldWide) ? PrintFoldFormat.QuarterFold : PrintFoldFormat.SingleFold2Page;
            }
        }

        /// <summary>
        /// The paper is given by its code and its size in inches (the setting keeps tenths of a
        /// millimetre).
        /// </summary>
        public void GetPaperDesc(ref string paperDesc, ref string paperSize)
        {
            paperDesc = string.Format("{0}", PrinterSetting.PaperSize);
            paperSize = string.Format("{0:0.##}x{1:0.##}",
                               PrinterSetting.PaperWidth / (Inch2millimeter * 10.0),
                               PrinterSetting.PaperLength / (Inch2millimeter * 10.0));
        }

        public void Initialize()
        {
            _printDoc = new PrintDocumentOnDocDocument(Document);
            RefreshPreview();
        }

        public void NextPage()
        {
            if (PageIndex < PageCount - 1)
            {
                PageIndex++;
            }
            RefreshPreview();
        }

        public void PrevPage()
        {
            if (PageIndex > 0)
            {
                PageIndex--;
            }
            RefreshPreview();
        }

        /// <summary>
        /// Envelopes and two-sided documents first make sure the printer's wizard answers exist;
        /// everything else prints all pages at once.
        /// </summary>
        public void PrintNow()
        {
            if (NeedEnvelopeConfig)
            {
                PrintEnvelope();
            }
            else if (NeedDuplexConfig)
            {
                PrintTwoSided();
            }
            else
            {
                PrinterController.DoPrint(ViewHost, PrinterSetting, null);
            }
        }

        /// <summary>
        /// Opens the self-mailer window on the envelope paper that goes with this project's paper
        /// and fold.
        /// </summary>
        public void PrintSelfMailer()
        {
            PrinterSetting mailerSetting = GetSelfMailerPrinterSetting();
            PrintSelfMailerWindow win = new PrintSelfMailerWindow(App.IsTrial)
            {
                Owner = MonetApplication.Me.MainWindow,
                PrinterSetting = mailerSetting,
                PrintSettingCtrlFrom = _settingControl,
                ViewHost = ViewHost,
                PrintDoc = _printDoc
            };
            PrinterController.SetPrinterSetting(mailerSetting);
            win.ShowDialog();
            // The project's own paper is used again once the self-mailer is printed or cancelled,
            // and a fresh print document drops the last self-mailer sheet the window handed it.
            PrinterController.SetPrinterSetting(PrinterSetting);
            _printDoc.Dispose();
            _printDoc = new PrintDocumentOnDocDocument(Document);
        }

        /// <summary>
        /// The new printer setting is the one every later print of this page uses.
        /// </summary>
        public void UpdatePrinterSetting(PrinterSetting setting)
        {
            PrinterSetting = setting;
            PrinterController.SetPrinterSetting(setting);
            RefreshPreview();
        }

        /// <summary>
        /// Releases the print document and the label panel; safe to call twice.
        /// </summary>
        public void LeavePreview()
        {
            if (_settingControl != null && _settingControl != this)
            {
                _settingControl.LeavePreview();
            }
            _settingControl = null;
            _settingHost.Content = null;
            if (_printDoc != null)
            {
                _printDoc.Dispose();
                _printDoc = null;
            }
            _previewHost.Child = null;
            _preview = null;
        }

        #endregion

        /// <summary>
        /// Print setup on the previewed document: the chosen printer and paper become the setting
        /// the print uses, and the preview shows them.
        /// </summary>
        public void ShowPrintSetup()
        {
            PrintSetupWindow win = new PrintSetupWindow() { PrinterSetting = this.PrinterSetting.Clone(), Owner = MonetApplication.Me.MainWindow };
            if (win.ShowDialog() == true)
            {
                _settingControl.UpdatePrinterSetting(win.PrinterSetting);
                UELogPrinterSetting(win.PrinterSetting);
            }
        }

        #region Printing

        /// <summary>
        /// Prints the front, asks the user to turn the paper over and prints the other pages on the
        /// back, unless the printer prints both sides itself. A printer with no stored answers runs
        /// the two-sided wizard first; cancelling it prints nothing.
        /// </summary>
        private void PrintTwoSided()
        {
            string printerName = PrinterSetting.PrinterName;
            if (!ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.CheckDuplexDatabase(printerName) && !RunTwoSidedWizard(printerName))
            {
                return;
            }

            PrinterType printerType;
            PaperFedFrom paperFedFrom;
            LineUpPaper lineUpPaper;
            XPageWas xPageWas;
            ArrowsPrinted arrowsPrinted;
            ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.ReadDuplexSettings(printerName, out printerType, out paperFedFrom, out lineUpPaper, out xPageWas, out arrowsPrinted);

            int pageCount = PageCount;
            if (printerType == PrinterType.EpsonDuplex || pageCount < 2)
            {
                PrinterController.DoPrint(ViewHost, PrinterSetting, null);
                return;
            }

            HasDuplexPrintingAnimation = false;
            PrinterController.DoPrint(ViewHost, PrinterSetting, new PrintDialogSetting { FromPage = 1, ToPage = 1 });

            HasDuplexPrintingAnimation = true;
            if (StyleMessageBox.Show(App.StrDict["strDuplexTurnPaperOver"], App.StrDict["strTwoSidedPrinting"], MessageBoxButton.OKCancel, MessageBoxImage.Information) != MessageBoxResult.OK)
            {
                return;
            }
            PrinterController.DoPrint(ViewHost, PrinterSetting, new PrintDialogSetting { FromPage = 2, ToPage = pageCount });

            // A printer whose two-sided print is not yet confirmed asks whether it came out right;
            // no marks it unconfigured and runs the wizard again.
            if (!DuplexPrintingController.GetDuplexPrinterSucceeded(printerName))
            {
                PrintingConfirmationWindow confirmWin = new PrintingConfirmationWindow();
                confirmWin.Owner = (Window)App.Shell;
                if (confirmWin.ShowDialog() == true)
                {
                    DuplexPrintingController.SetDuplexPrinterSucceeded(printerName, true);
                    UELogDuplexSetting(printerName);
                }
                else
                {
                    DuplexPrintingController.SetDuplexPrinterConfigured(printerName, false);
                    RunTwoSidedWizard(printerName);
                }
            }
        }

        /// <summary>
        /// A printer with no stored envelope answers runs the envelope wizard first; the animation
        /// then shows how to insert the envelope, and Print in it prints.
        /// </summary>
        private void PrintEnvelope()
        {
            string printerName = PrinterSetting.PrinterName;
            if (!ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.CheckEnvelopeDatabase(printerName) && !RunEnvelopeWizard(printerName))
            {
                return;
            }

            // The animation and the engine follow the answers stored for the printer.
            PaperFedFrom paperFedFrom;
            AddressInsert addressInsert;
            EnvelopeInsert envelopeInsert;
            LineUpPaper lineUpPaper;
            ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.ReadEnvelopeSettings(printerName, out paperFedFrom, out addressInsert, out envelopeInsert, out lineUpPaper);
            EnvelopePrintingController.SetEnvelopePrintSettings(printerName, paperFedFrom, addressInsert, envelopeInsert, lineUpPaper);

            EnvelopePrintingAnimationWindow animation = new EnvelopePrintingAnimationWindow
            {
                Owner = MonetApplication.Me.MainWindow,
                PrinterName = printerName
            };
            if (animation.ShowDialog() == true)
            {
                PrinterController.DoPrint(ViewHost, PrinterSetting, null);
            }
        }

        private bool RunTwoSidedWizard(string printerName)
        {
            LoadTwoSidedAnswers(printerName);
            DuplexPrintingWizWindow wiz = new DuplexPrintingWizWindow();
            wiz.Owner = MonetApplication.Me.MainWindow;
            wiz.PrinterName = printerName;
            wiz.Title += " - [ " + printerName + " ]";
            if (wiz.ShowDialog() == true)
            {
                UELogDuplexSetting(printerName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hands the two-sided answers stored for the printer to the engine, where the wizard
        /// reads them, so that running it again starts from the printer's answers.
        /// </summary>
        public static void LoadTwoSidedAnswers(string printerName)
        {
            PrinterType printerType;
            PaperFedFrom paperFedFrom;
            LineUpPaper lineUpPaper;
            XPageWas xPageWas;
            ArrowsPrinted arrowsPrinted;
            if (ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.ReadDuplexSettings(printerName, out printerType, out paperFedFrom, out lineUpPaper, out xPageWas, out arrowsPrinted))
            {
                DuplexPrintingController.SetDuplexPrintPrinterType(printerName, printerType);
                DuplexPrintingController.SetDuplexPrintPaperFedFrom(printerName, paperFedFrom);
                DuplexPrintingController.SetDuplexPrintLineUpPaper(printerName, lineUpPaper);
                DuplexPrintingController.SetDuplexPrintxPageWas(printerName, xPageWas);
                DuplexPrintingController.SetDuplexPrintArrowsPrinted(printerName, arrowsPrinted);
            }
        }

        private bool RunEnvelopeWizard(string printerName)
        {
            EnvelopePrintingWizWindow wiz = new EnvelopePrintingWizWindow
            {
                Owner = MonetApplication.Me.MainWindow,
                PrinterName = printerName
            };
            if (wiz.ShowDialog() == true)
            {
                UELogEnvelopeSetting(printerName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The printer setting with the envelope paper of this project's paper and fold; the
        /// project's paper is the default paper code of its type and print size. Without an
        /// envelope paper in the tables the setting is the page's own.
        /// </summary>
        private PrinterSetting GetSelfMailerPrinterSetting()
        {
            double width = 0;
            double height = 0;
            PrinterController.GetPrintSettingWidth(Document, ref width);
            PrinterController.GetPrintSettingHeight(Document, ref height);
            int locale = CultureInfo.CurrentCulture.LCID;

            int paperNumber = zenmezoPaperMapping.GetDefaultPaperCode(GetProjectType(), new Point(width, height), locale, false);
            int envelopePaper = zenmezoPaperMapping.GetSelfMailerSelectionEnvelopPaper(locale, paperNumber, FoldFormat);
            short dmPaperCode = zenmezoPaperMapping.GetPaperDMCode(envelopePaper, locale);
            if (dmPaperCode == 0)
            {
                return PrinterSetting;
            }

            PrinterSetting setting = new PrinterSetting();
            PrinterController.GetPrinterSetting(PrinterSetting.PrinterName, ref setting);
            setting.PaperSize = dmPaperCode;
            return setting;
        }

        /// <summary>
        /// The project type names of the paper mapping tables.
        /// </summary>
        private string GetProjectType()
        {
            switch (Document.DocType)
            {
                case PADocumentType.GREETING_CARD:
                    return "Card";
                case PADocumentType.ENVELOPE:
                    return "Envelope";
                case PADocumentType.LABEL:
                    return "Label";
                case PADocumentType.POSTCARD:
                    return "Postcard";
                default:
                    return "Sheet";
            }
        }

        #endregion

        #region Event Handlers

        private void OnBack(object sender, RoutedEventArgs e)
        {
            App.NavigationService.GoBack();
        }

        private void OnPrintSetup(object sender, RoutedEventArgs e)
        {
            ShowPrintSetup();
        }

        private void OnPrevPage(object sender, RoutedEventArgs e)
        {
            _settingControl.PrevPage();
        }

        private void OnNextPage(object sender, RoutedEventArgs e)
        {
            _settingControl.NextPage();
        }

        /// <summary>
        /// The envelope's recipient comes from the address book; the preview shows the new one.
        /// </summary>
        private void OnAddress(object sender, RoutedEventArgs e)
        {
            AddSingleAddressWindow win = new AddSingleAddressWindow { Owner = MonetApplication.Me.MainWindow };
            if (win.ShowDialog() == true)
            {
                RefreshPreview();
            }
        }

        private void OnTwoSidedSetup(object sender, RoutedEventArgs e)
        {
            RunTwoSidedWizard(PrinterSetting.PrinterName);
        }

        private void OnEnvelopeSetup(object sender, RoutedEventArgs e)
        {
            RunEnvelopeWizard(PrinterSetting.PrinterName);
        }

        private void OnPrintSelfMailer(object sender, RoutedEventArgs e)
        {
            _settingControl.PrintSelfMailer();
        }

        /// <summary>
        /// A failed print is shown to the user; the printer and the user's print choices are
        /// logged either way.
        /// </summary>
        private void OnPrint(object sender, RoutedEventArgs e)
        {
            try
            {
                _settingControl.PrintNow();
            }
            catch (System.Exception ex)
            {
                StyleMessageBox.Show(ex.Message);
            }
            finally
            {
                UELogPrinterSetting(PrinterSetting);
                string paper = "";
                string option = "";
                _settingControl.GetPaperDesc(ref paper, ref option);
                UELogUserPrintSetting(PrinterSetting.PrinterName, Document.DocType, Document.DocumentResourceBasedType, _settingControl.FoldFormat, paper, option);
            }
        }

        #endregion

        #region User Experience Logging

        public static void UELogPrinterSetting(PrinterSetting setting)
        {
            ZENMEZOUserExperience.Log(ZenmezoUeEventType.Command, ZenmezoUeEvent.PRINT_PRINTERSETTING,
                string.Format("{0};{1};{2}", setting.PrinterName, setting.PaperSize, setting.Orientation));
        }

        public static void UELogUserPrintSetting(string printerName, PADocumentType docType, PADocumentResourceBasedType format, PrintFoldFormat fold, string paper, string option)
        {
            ZENMEZOUserExperience.Log(ZenmezoUeEventType.Command, ZenmezoUeEvent.PRINT_USERSETTING,
                string.Format("{0};{1};{2};{3};{4};{5}", printerName, docType, format, fold, paper, option));
        }

        public static void UELogDuplexSetting(string printerName)
        {
            ZENMEZOUserExperience.Log(ZenmezoUeEventType.Command, ZenmezoUeEvent.PRINT_DUPLEXSETTING, printerName);
        }

        public static void UELogEnvelopeSetting(string printerName)
        {
            ZENMEZOUserExperience.Log(ZenmezoUeEventType.Command, ZenmezoUeEvent.PRINT_ENVELOPESETTING, printerName);
        }

        #endregion
    }
}
