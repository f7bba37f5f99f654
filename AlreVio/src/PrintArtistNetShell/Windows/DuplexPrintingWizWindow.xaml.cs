/*
 * Steps the user through an eight-page wizard and, on Finish, saves the duplex print settings for
 * one printer. The window holds the shared state: each page gets a reference back to it. Its
 * properties load the printer name and each setting lazily from PrinterController and
 * DuplexPrintingController the first time they are read while unset. Back and Next move a single
 * page index and show only that page, and the DuplexWizPage_3 and DuplexWizPage_5 pages run their
 * own OnNext before advancing. Finish stores the five settings for the printer, then lets a
 * DuplexWizPage_7 page run OnFinish.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using AlreVio;
using MonetData.Enum.PrintingConfig;

using PrintArtistNetShell.UserControls.DuplexWizPages;
using MonetEngine.Controller;

namespace PrintArtistNetShell.Windows
{
    /// <summary>
    /// Interaction logic for DuplexPrintingWizWindow.xaml
    /// </summary>
    public partial class DuplexPrintingWizWindow : Window
    {
        /// <summary>
        /// Resolved on first read from the PrinterController setting fetched with a null first
        /// argument, then cached. Assigning a name first skips that lookup, and every settings read
        /// and save uses this name.
        /// </summary>
        public string PrinterName
        {
            get
            {
                if (_printerName == null)
                {
                    MonetData.Struct.PrinterSetting printerSetting = new MonetData.Struct.PrinterSetting();

                    MonetEngine.Controller.PrinterController.GetPrinterSetting(null, ref printerSetting);
                    _printerName = printerSetting.PrinterName;
                }
                
                return _printerName;
            }
            set
            {
                _printerName = value;
            }
        }

        public MonetData.Enum.PrintingConfig.PrinterType PrinterType
        {
            get
            {
                // Loads the printer's stored type only while the field still holds NOT_SET. Once a
                // value is set or loaded, later reads return the cached field. The four settings
                // properties below follow the same pattern.
                if (_printerType == MonetData.Enum.PrintingConfig.PrinterType.NOT_SET)
                {
                    DuplexPrintingController.GetDuplexPrintPrinterType(PrinterName, ref _printerType);
                }

                return _printerType;
            }
            set
            {
                _printerType = value;
            }
        }

        public MonetData.Enum.PrintingConfig.PaperFedFrom PaperFedFrom
        {
            get
            {
                if (_paperFedFrom == MonetData.Enum.PrintingConfig.PaperFedFrom.NOT_SET)
                {
                    DuplexPrintingController.GetDuplexPrintPaperFedFrom(PrinterName, ref _paperFedFrom);
                }

                return _paperFedFrom;
            }
            set
            {
                _paperFedFrom = value;
            }
        }

        public MonetData.Enum.PrintingConfig.LineUpPaper LineUpPaper
        {
            get
            {
                if (_lineUpPaper == MonetData.Enum.PrintingConfig.LineUpPaper.NOT_SET)
                {
                    DuplexPrintingController.GetDuplexPrintLineUpPaper(PrinterName, ref _lineUpPaper);
                }

                return _lineUpPaper;
            }
            set
            {
                _lineUpPaper = value;
            }
        }

        public MonetData.Enum.PrintingConfig.XPageWas XPageWas
        {
            get
            {
                if (_xPageWas == MonetData.Enum.PrintingConfig.XPageWas.NOT_SET)
                {
                    DuplexPrintingController.GetDuplexPrintxPageWas(PrinterName, ref _xPageWas);
                }

                return _xPageWas;
            }
            set
            {
                _xPageWas = value;
            }
        }

        public MonetData.Enum.PrintingConfig.ArrowsPrinted ArrowsPrinted
        {
            get
            {
                if (_arrowsPrinted == MonetData.Enum.PrintingConfig.ArrowsPrinted.NOT_SET)
                {
                    DuplexPrintingController.GetDuplexPrintArrowsPrinted(PrinterName, ref _arrowsPrinted);
                }

                return _arrowsPrinted;
            }
            set
            {
                _arrowsPrinted = value;
            }
        }

        public DuplexPrintingWizWindow()
        {
            InitializeComponent();

            // Must run after InitializeComponent, which creates the named page controls wired up
            // here.
            InitializeData();
        }

        private void InitializeData()
        {
            // Each page gets a reference back to this window and its shared settings properties.
            _duplexWizPage_0.PrintingWizWindow = this;
            _duplexWizPage_1.PrintingWizWindow = this;
            _duplexWizPage_2.PrintingWizWindow = this;
            _duplexWizPage_3.PrintingWizWindow = this;
            _duplexWizPage_4.PrintingWizWindow = this;
            _duplexWizPage_5.PrintingWizWindow = this;
            _duplexWizPage_6.PrintingWizWindow = this;
            _duplexWizPage_7.PrintingWizWindow = this;

            // The array index is the page number held in _activePage, so page N must sit at index
            // N.
            _duplexWizPages = new UserControl[8];
            _duplexWizPages[0] = _duplexWizPage_0;
            _duplexWizPages[1] = _duplexWizPage_1;
            _duplexWizPages[2] = _duplexWizPage_2;
            _duplexWizPages[3] = _duplexWizPage_3;
            _duplexWizPages[4] = _duplexWizPage_4;
            _duplexWizPages[5] = _duplexWizPage_5;
            _duplexWizPages[6] = _duplexWizPage_6;
            _duplexWizPages[7] = _duplexWizPage_7;

            // _activePage is still 0 here, so the wizard opens on the first page.
            SetActivePage(_activePage);
        }

        private void SetActivePage(int activePage)
        {
            int duplexWizPageCount = _duplexWizPages.Count();

            for (int i = 0; i < duplexWizPageCount; i++)
            {
                UserControl duxplexWizPage = _duplexWizPages[i];

                if (i == activePage)
                {
                    SetPageVisibility(duxplexWizPage, Visibility.Visible);
                }
                else
                {
                    // Hidden, not Collapsed, keeps each page's layout space reserved.
                    SetPageVisibility(duxplexWizPage, Visibility.Hidden);
                }
            }

            // Back is disabled on page 0 and Next on the last page. On index 7 of 0..7, Next is
            // hidden and Finish is shown in its place, and on any other page the reverse applies.
            _backBtn.IsEnabled = (activePage == 0) ? false : true;
            _nextBtn.IsEnabled = (activePage == duplexWizPageCount - 1) ? false : true;

            _nextBtn.Visibility = (_nextBtn.IsEnabled) ? Visibility.Visible : Visibility.Hidden;
            _finishBtn.Visibility = (_nextBtn.IsEnabled) ? Visibility.Hidden : Visibility.Visible;
        }

        /// <summary>
        /// Forwards to each page type's own SetVisibility rather than the base Visibility property.
        /// A control of any other type is left unchanged.
        /// </summary>
        private void SetPageVisibility(UserControl wizPage, Visibility visibility)
        {
            if (wizPage is DuplexWizPage_0)
            {
                DuplexWizPage_0 duplexWizPage_0 = wizPage as DuplexWizPage_0;

                duplexWizPage_0.SetVisibility(visibility);
            }
            else if (wizPage is DuplexWizPage_1)
            {
                DuplexWizPage_1 duplexWizPage_1 = wizPage as DuplexWizPage_1;

                duplexWizPage_1.SetVisibility(visibility);
            }
            else if (wizPage is DuplexWizPage_2)
            {
                DuplexWizPage_2 duplexWizPage_2 = wizPage as DuplexWizPage_2;

                duplexWizPage_2.SetVisibility(visibility);
            }
            else if (wizPage is DuplexWizPage_3)
            {
                DuplexWizPage_3 duplexWizPage_3 = wizPage as DuplexWizPage_3;

                duplexWizPage_3.SetVisibility(visibility);
            }
            else if (wizPage is DuplexWizPage_4)
            {
                DuplexWizPage_4 duplexWizPage_4 = wizPage as DuplexWizPage_4;

                duplexWizPage_4.SetVisibility(visibility);
            }
            else if (wizPage is DuplexWizPage_5)
            {
                DuplexWizPage_5 duplexWizPage_5 = wizPage as DuplexWizPage_5;

                duplexWizPage_5.SetVisibility(visibility);
            }
            else if (wizPage is DuplexWizPage_6)
            {
                DuplexWizPage_6 duplexWizPage_6 = wizPage as DuplexWizPage_6;

                duplexWizPage_6.SetVisibility(visibility);
            }
            else if (wizPage is DuplexWizPage_7)
            {
                DuplexWizPage_7 duplexWizPage_7 = wizPage as DuplexWizPage_7;

                duplexWizPage_7.SetVisibility(visibility);
            }
        }

        private void OnBack(object sender, RoutedEventArgs e)
        {
            if (_activePage > 0)
            {
                _activePage--;

                SetActivePage(_activePage);
            }           
        }

        private void OnNext(object sender, RoutedEventArgs e)
        {
             // Only the DuplexWizPage_3 and DuplexWizPage_5 pages get an OnNext call, and it runs
             // before the index moves, while that page is still current.
             UserControl currentWizPage = _duplexWizPages[_activePage];
            if (currentWizPage is DuplexWizPage_3)
            {
                DuplexWizPage_3 duplexWizPage_3 = currentWizPage as DuplexWizPage_3;

                duplexWizPage_3.OnNext();
            }
            else if(currentWizPage is DuplexWizPage_5 )
            {
                DuplexWizPage_5 duplexWizPage_5 = currentWizPage as DuplexWizPage_5;

                duplexWizPage_5.OnNext();

            }
            int duplexWizPageCount = _duplexWizPages.Count();

            // Guards the upper bound, so at index 7 nothing changes.
            if (_activePage < duplexWizPageCount - 1)
            {
                _activePage++;

                SetActivePage(_activePage);
            }
        }

        /// <summary>
        /// Saves the backing fields, not the properties, so no lazy load runs here: a setting that
        /// no page read or assigned is saved as whatever its field holds. The save happens before
        /// the page's OnFinish, so changes that call makes to these fields are not included.
        /// </summary>
        private void OnFinish(object sender, RoutedEventArgs e)
        {
            //save the users duplex print settings for the selected printer here
            DuplexPrintingController.SetDuplexPrintArrowsPrinted(PrinterName, _arrowsPrinted);            
            DuplexPrintingController.SetDuplexPrintLineUpPaper(PrinterName, _lineUpPaper);
            DuplexPrintingController.SetDuplexPrintPaperFedFrom(PrinterName, _paperFedFrom);
            DuplexPrintingController.SetDuplexPrintPrinterType(PrinterName, _printerType);           
            DuplexPrintingController.SetDuplexPrintxPageWas(PrinterName, _xPageWas);
            
            // OnFinish runs only when the current page is a DuplexWizPage_7; any other page type
            // skips it.
            UserControl currentWizPage = _duplexWizPages[_activePage];

            if (currentWizPage is DuplexWizPage_7)
            {
                DuplexWizPage_7 duplexWizPage_7 = currentWizPage as DuplexWizPage_7;

                duplexWizPage_7.OnFinish();
            }
            
            // Closes the dialog with true after the settings are written.
            DialogResult = true;
        }

        private void OnHelp(object sender, RoutedEventArgs e)
        {
            Win32Helpers.ShowContextHelp(this, 12055);
        }

        /// <summary>
        /// Null means the name is not yet resolved; see PrinterName.
        /// </summary>
        private string _printerName;

        /// <summary>
        /// Each field caches the property of the same name, and NOT_SET triggers a load on the next
        /// property read.
        /// </summary>
        private MonetData.Enum.PrintingConfig.PrinterType _printerType;
        private MonetData.Enum.PrintingConfig.PaperFedFrom _paperFedFrom;
        private MonetData.Enum.PrintingConfig.LineUpPaper _lineUpPaper;
        private MonetData.Enum.PrintingConfig.XPageWas _xPageWas;
        private MonetData.Enum.PrintingConfig.ArrowsPrinted _arrowsPrinted;

        /// <summary>
        /// Index of the visible page, 0 through 7. Only OnBack and OnNext change it, and both then
        /// call SetActivePage.
        /// </summary>
        private int _activePage;
        /// <summary>
        /// Filled once in InitializeData. Its length sets the last page index used by the button
        /// logic.
        /// </summary>
        private UserControl[] _duplexWizPages;
    }
}
