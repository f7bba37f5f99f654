/*
 * Lets the user edit a PrinterSetting: printer, paper size, media type, paper source and
 * orientation. On load the installed printers are listed, InitiaizePrintInfoControl fills the
 * other lists for the chosen printer, and UpdateData(false) selects the entries that match the
 * setting. UpdateData(true) copies printer, source and orientation back, while the paper and media
 * handlers write into _printerSetting as soon as their selection changes. Picking another printer
 * rebuilds the lists and replaces the setting with that printer's own. OK gives a true
 * DialogResult only when a printer name is set, leaving the result in PrinterSetting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using PrintArtistNetShell.Windows;
using MonetData;
using MonetData.Struct;
using MonetEngine.Controller;

namespace PrintArtistNetShell.Windows
{
    /// <summary>
    /// Interaction logic for PrintSetupWindow.xaml
    /// </summary>
    public partial class PrintSetupWindow : Window
    {
        #region Variables
        /// <summary>
        /// Edited in place: the selection handlers and PrinterController calls write into it by
        /// ref, and PrinterNameCbx_SelectionChanged replaces it with the new printer's setting.
        /// </summary>
        public PrinterSetting _printerSetting = new PrinterSetting();
        /// <summary>
        /// When true, LoadPrinterPapers picks the paper that fits the active document rather than
        /// the setting's stored paper, unless the stored paper is user-defined.
        /// </summary>
        private bool _autoSize = true;
        /// <summary>
        /// Carries the chosen printer so its PaperSizes can be listed, and receives the chosen
        /// paper size and the device mode returned by the properties sheet.
        /// </summary>
        private PrintDocument _printDocument = new PrintDocument();
        /// <summary>
        /// Index-aligned with _paperSizeCbx, so a combo box index reads the matching PaperSize
        /// directly.
        /// </summary>
        List<PaperSize> _listPaperSizes = new List<PaperSize>();
        private PaperSize _currentPaperSize = new PaperSize();
        private PrintPaperSizeDesc _selectedPaperSize = null;
        /// <summary>
        /// Filled by InitiaizePrintInfoControl. Its PortName must be current before SetMediaTypes
        /// queries media.
        /// </summary>
        private PrinterInfo _printerInfo = new PrinterInfo();
        private List<String> _listMediaNames = new List<String>();
        /// <summary>
        /// Parallel to _listMediaNames: the name shown at an index and the media type code at the
        /// same index describe one media.
        /// </summary>
        private List<int> _listPrinterMediaTypes = new List<int>();
        /// <summary>
        /// When false, the orientation list is disabled and UpdateData uses orientation 1 both when
        /// loading and when saving.
        /// </summary>
        private Boolean _enableOrientation = true;
        #endregion
        #region Interface
        public PrintPaperSizeDesc SelectedPaperSize
        {
            get { return _selectedPaperSize; }
            set { _selectedPaperSize = value; }
        }
        public bool AutoSize
        {
            get { return _autoSize; }
            set { _autoSize = value; }
        }
        public PrinterSetting PrinterSetting
        {
            get { return _printerSetting; }
            set { _printerSetting = value; }
        }
        public Boolean EnableOrientation
        {
            get { return _enableOrientation; }
            set { _enableOrientation = value; }
        }
        #endregion
        #region constructors
        public PrintSetupWindow()
        {
            InitializeComponent();
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Scales width and height by 100, truncating, and returns the first paper whose width and
        /// height each lie within 12 of the scaled values, or -1. For 8.5 x 11 the targets are 850
        /// x 1100, so any paper from 838 to 862 wide and 1088 to 1112 high matches.
        /// </summary>
        private int MatchUserPaper(double width, double height)
        {
            int index = -1;
            int nWidth = (int)(width * 100);
            int nHeight = (int)(height * 100);

            index = _listPaperSizes.FindIndex(pk => pk.Width >= (nWidth - 12) && pk.Width <= (nWidth + 12) && pk.Height >= (nHeight - 12) && pk.Height <= ((nHeight + 12)));

            return index;
        }

        /// <summary>
        /// Returns the first paper at least as large as the size in both dimensions, then retries
        /// with width and height exchanged. For 8.5 x 11, a paper listed as 1100 x 850 fails the
        /// first search but is found by the second.
        /// </summary>
        private int FindNearestPaperMatch(double width, double height)
        {
            int index = -1;
            int nWidth = (int)(width * 100);
            int nHeight = (int)(height * 100);
            // Match in current orientation.
            index = _listPaperSizes.FindIndex(pk => pk.Width >= nWidth && pk.Height >= nHeight);
            // Not found, match in opposite direction
            if (index < 0)
            {
                index = _listPaperSizes.FindIndex(pk => pk.Width >= nHeight && pk.Height >= nWidth);
            }
            return index;
        }

        /// <summary>
        /// Reads the active document's print width, height and orientation, then looks up a
        /// matching paper. Returns -1 when there is no active view or when a call throws; the
        /// exception is reported, not rethrown.
        /// </summary>
        private Int32 MatchCurrentDocSizeToPaper()
        {
            Int32 Index = -1;
            Boolean bIsLandscape = true;

            try
            {
                if (MonetFramework.MonetApplication.Me.ActiveView != null)
                {
                    MonetEngine.MonetDocument MonetDoc = MonetFramework.MonetApplication.Me.ActiveView.Document;
                    Double W = 0;
                    MonetEngine.Controller.PrinterController.GetPrintSettingWidth(MonetDoc, ref W);
                    Double H = 0;
                    MonetEngine.Controller.PrinterController.GetPrintSettingHeight(MonetDoc, ref H);
                    MonetEngine.Controller.PrinterController.GetPrintSettingOrientation(MonetDoc, ref bIsLandscape);
                    Boolean bRotate = false;
                    MonetEngine.Controller.PrinterController.GetPrintSettingRotate(MonetDoc, ref bRotate);
                    // A portrait document has its width and height exchanged before matching, so W
                    // 11 and H 8.5 are looked up as 8.5 x 11.
                    if (bIsLandscape == false)
                    {
                        Double Tmp = W;
                        W = H;
                        H = Tmp;
                    }
                    Index = MatchUserPaper(W, H);

                }
            }
            catch (Exception e)
            {
                string sMsg = "Error in MatchCurrentDocSizeToPaper. Unable to get Monet View." + e.Message;
                Welridex.CSReportError.ReportError(sMsg);
            }
            return Index;
        }
        #endregion
        #region Event handler
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // In the designer no printer queries run; only the handler below is attached.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                List<string> printerList = new List<string>();
                PrinterController.GetInstalledPrinterList(ref printerList);
                _printerNameCbx.ItemsSource = printerList;

                // When the setting's printer is not installed, no entry is selected here.
                foreach (string printerName in printerList)
                {
                    if (printerName == PrinterSetting.PrinterName)
                    {
                        _printerNameCbx.SelectedItem = printerName;
                        break;
                    }
                }

                // Must run before UpdateData(false), which walks the ItemsSource lists this call
                // assigns.
                InitiaizePrintInfoControl(PrinterSetting.PrinterName);
                string printerName1 = _printerNameCbx.SelectedValue as string;

                PrinterInfo pi = new PrinterInfo();
                PrinterController.GetPrinterInfo(printerName1, ref pi);
                _statusBlock.Text = pi.Status;
                _typeBlock.Text = pi.Type;
                _whereBlock.Text = pi.Where;
                _commentBlock.Text = pi.Comment;
                _orientationLbx.IsEnabled = EnableOrientation;

                // set control value from structure
                UpdateData(false);
            }

            // Attached only after the initial selection, so loading does not trigger the handler
            // that would replace PrinterSetting with the printer's defaults.
            _printerNameCbx.SelectionChanged += new SelectionChangedEventHandler(PrinterNameCbx_SelectionChanged);
        }

        private void _mediaTypeCbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A negative index occurs while the list is being rebound or cleared.
            if (_mediaTypeCbx.SelectedIndex < 0 || _listPrinterMediaTypes.Count < 1)
            {
                return;
            }
            int mediaType = _listPrinterMediaTypes[_mediaTypeCbx.SelectedIndex];
            PrinterSetting.MediaType = mediaType;
            PrinterController.SetPrinterSettingMediaType(ref _printerSetting, mediaType);
        }

        /// <summary>
        /// Fills the media names and codes for the current printer and port, then selects the entry
        /// whose code equals the setting's media type, falling back to the first entry.
        /// </summary>
        void SetMediaTypes()
        {
            _listMediaNames.Clear();
            PrinterController.GetPrinterMediaTypeNameList(PrinterSetting.PrinterName, _printerInfo.PortName, ref _listMediaNames);
            _mediaTypeCbx.ItemsSource = _listMediaNames;

            _listPrinterMediaTypes.Clear();
            PrinterController.GetPrinterMediaTypeList(PrinterSetting.PrinterName, _printerInfo.PortName, ref _listPrinterMediaTypes);

            Int32 MediaType = 0;
            PrinterController.GetPrinterSettingMediaType(ref _printerSetting, ref MediaType);

            // ItemsSource keeps the same list instance and a List raises no change events, so the
            // view must be refreshed explicitly.
            _mediaTypeCbx.Items.Refresh();
            int index = _listPrinterMediaTypes.FindIndex(nMediaType => nMediaType == MediaType);
            if (index >= 0)
            {
                _mediaTypeCbx.SelectedIndex = index;
            }
            else
            {
                _mediaTypeCbx.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Lists the paper sizes of the printer already named on _printDocument. It then selects
        /// the stored paper by RawKind or, with bAutoSize, the paper matching the document, and
        /// writes the chosen RawKind back into the setting.
        /// </summary>
        private void LoadPrinterPapers(Boolean bAutoSize)
        {
            _listPaperSizes.Clear();
            foreach (PaperSize ps in _printDocument.PrinterSettings.PaperSizes)
            {
                _listPaperSizes.Add(ps);
            }
            // Clearing ItemsSource first forces a rebind, because the same list instance is
            // assigned again.
            _paperSizeCbx.ItemsSource = null;
            _paperSizeCbx.ItemsSource = _listPaperSizes;

            int index = _listPaperSizes.FindIndex(pk => (int)pk.RawKind == _printerSetting.PaperSize);
            //Determine whether it depends on the current document size 
            if (bAutoSize && PrinterSetting.PaperSize != PrintPaperSizeDesc.DMPAPER_USER)
            {
                // This result replaces the stored-paper match even when the document match fails
                // and returns -1.
                index = MatchCurrentDocSizeToPaper();
            }
            if (index >= 0)
            {
                PaperSize ps = _listPaperSizes[index];
                _printerSetting.PaperSize = (short)ps.RawKind;
                _paperSizeCbx.SelectedIndex = index;
                _currentPaperSize = ps;
            }
            else
            {
                // With no match, the first paper is shown but the setting's PaperSize is left as
                // it was.
                _paperSizeCbx.SelectedIndex = 0;
                _currentPaperSize = null;
            }
        }

        private void _paperSizeCbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_paperSizeCbx.SelectedIndex < 0 || _listPaperSizes.Count < 1)
            {
                return;
            }

            // Writes the chosen paper into both page settings and into the setting's kind, width
            // and length.
            PaperSize ps = _listPaperSizes[_paperSizeCbx.SelectedIndex];
            _printDocument.DefaultPageSettings.PaperSize = ps;
            _printDocument.PrinterSettings.DefaultPageSettings.PaperSize = ps;
            _printerSetting.PaperSize = (short)ps.RawKind;
            // Hundredths of an inch to the setting's tenths of a millimetre.
            _printerSetting.PaperWidth = (short)Math.Round(ps.Width * 2.54);
            // Letter's 850 x 1100 hundredths of an inch become 2159 x 2794.
            _printerSetting.PaperLength = (short)Math.Round(ps.Height * 2.54);
        }

        /// <summary>
        /// The order matters here. Printer info comes first because SetMediaTypes needs its
        /// PortName, and the printer name is set on _printDocument before its paper sizes are
        /// listed.
        /// </summary>
        private void InitiaizePrintInfoControl(String PrinterName)
        {
            // get printer info
            PrinterController.GetPrinterInfo(PrinterName, ref _printerInfo);
            // set printer
            _printDocument.PrinterSettings.PrinterName = _printerSetting.PrinterName = PrinterName;
            // load printer papers
            LoadPrinterPapers(AutoSize);

            // meida
            SetMediaTypes();

            // paper sources
            List<PrintPaperSourceDesc> listPaperSources = new List<PrintPaperSourceDesc>();
            PrinterController.GetPrintPaperSourceDesc(PrinterName, ref listPaperSources);

            _paperSourceCbx.ItemsSource = null;
            _paperSourceCbx.ItemsSource = listPaperSources;
            // default select the first one
            _paperSourceCbx.SelectedIndex = 0;

            // load orientations
            List<PrintOrientationDesc> listOrientations = new List<PrintOrientationDesc>();
            PrinterController.GetPrintOrientationDesc(PrinterName, ref listOrientations);

            _orientationLbx.ItemsSource = null;
            _orientationLbx.ItemsSource = listOrientations;
            // The orientation list is read back so the entry matching the setting's orientation
            // can be selected. UpdateData(false) later reselects the source.
            List<PrintOrientationDesc> listOrientationsLoad = _orientationLbx.ItemsSource as List<PrintOrientationDesc>;

            foreach (PrintOrientationDesc data in listOrientationsLoad)
            {
                if (data.Orientation == PrinterSetting.Orientation)
                {
                    _orientationLbx.SelectedItem = data;
                    break;
                }
            }
        }

        /// <summary>
        /// With bSave false, selects the paper, source and orientation entries that match
        /// PrinterSetting, leaving a selection unchanged when nothing matches. With bSave true,
        /// copies printer, source and orientation back; paper size and media are already written by
        /// their handlers.
        /// </summary>
        private void UpdateData(bool bSave)
        {

            if (!bSave)
            {
                List<PaperSize> listPaperSizes = _paperSizeCbx.ItemsSource as List<PaperSize>;
                foreach (PaperSize data in listPaperSizes)
                {
                    if (data.RawKind == PrinterSetting.PaperSize)
                    {
                        _paperSizeCbx.SelectedItem = data;
                        break;
                    }
                }
                List<PrintPaperSourceDesc> listPaperSources = _paperSourceCbx.ItemsSource as List<PrintPaperSourceDesc>;
                foreach (PrintPaperSourceDesc data in listPaperSources)
                {
                    if (data.PaperSource == PrinterSetting.DefaultSource)
                    {
                        _paperSourceCbx.SelectedItem = data;
                        break;
                    }
                }

                short orientation = PrinterSetting.Orientation;
                if (!EnableOrientation)
                {
                    orientation = 1;
                }

                List<PrintOrientationDesc> listOrientations = _orientationLbx.ItemsSource as List<PrintOrientationDesc>;
                foreach (PrintOrientationDesc data in listOrientations)
                {
                    if (data.Orientation == orientation)
                    {
                        _orientationLbx.SelectedItem = data;
                        break;
                    }
                }
            }
            else
            {
                PrinterSetting.PrinterName = _printerNameCbx.SelectedItem as string;

                PrintPaperSourceDesc sourceDesc = _paperSourceCbx.SelectedItem as PrintPaperSourceDesc;
                // With no source or orientation selected the dereference throws, which OnOK and
                // OnProperties catch.
                PrinterSetting.DefaultSource = sourceDesc.PaperSource;

                PrintOrientationDesc orientationDesc = _orientationLbx.SelectedItem as PrintOrientationDesc;
                PrinterSetting.Orientation = orientationDesc.Orientation;

                if (!EnableOrientation)
                {
                    PrinterSetting.Orientation = 1;
                }
            }
        }

        /// <summary>
        /// the button click method of property
        /// </summary>
        private void OnProperties(object sender, RoutedEventArgs e)
        {
            // Saves the controls first so the properties sheet starts from the current choices.
            // Any exception is swallowed, leaving the dialog open.
            try
            {
                // save data to structure
                UpdateData(true);
                if (string.IsNullOrEmpty(PrinterSetting.PrinterName))
                {
                    return;
                }

                PrinterSetting printerSettingClone = PrinterSetting;
                WindowInteropHelper helper = new WindowInteropHelper(this);
                // The window handle makes this dialog the owner of the printer properties sheet.
                bool chooseOk = PrinterController.PopupPrinterPropertyUI(helper.Handle, ref printerSettingClone);

                if (chooseOk)
                {
                    PrinterSetting = printerSettingClone;
                    // Loads the returned device mode into _printDocument so its printer settings
                    // follow the sheet, then reselects the controls.
                    _printDocument.PrinterSettings.SetHdevmode((IntPtr)printerSettingClone.DevModePtr);
                    UpdateData(false);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds the lists and shows the new printer's information. At that point matching still
        /// uses the old setting, which is then replaced by the printer's own setting, so media and
        /// selections are synchronized again.
        /// </summary>
        private void PrinterNameCbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // update printer supported settings
            string printerName = _printerNameCbx.SelectedValue as string;
            InitiaizePrintInfoControl(printerName);

            // update infomation control
            string printerName1 = _printerNameCbx.SelectedValue as string;

            PrinterInfo pi = new PrinterInfo();
            PrinterController.GetPrinterInfo(printerName1, ref pi);
            _statusBlock.Text = pi.Status;
            _typeBlock.Text = pi.Type;
            _whereBlock.Text = pi.Where;
            _commentBlock.Text = pi.Comment;

            // update media types
            PrinterSetting printerSetting = new PrinterSetting();
            PrinterController.GetPrinterSetting(printerName1, ref printerSetting);
            PrinterSetting = printerSetting;
            // Run again because the new setting may carry a different media type than the one
            // matched during InitiaizePrintInfoControl.
            SetMediaTypes();
            UpdateData(false);
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the dialog. It is true only when a printer name was
            // saved, and false on any exception.
            try
            {
                UpdateData(true);
                if (string.IsNullOrEmpty(PrinterSetting.PrinterName))
                {
                    DialogResult = false;
                }
                else
                {
                    DialogResult = true;
                }
            }
            catch (Exception)
            {
                DialogResult = false;
            }
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
        #endregion
    }
}
