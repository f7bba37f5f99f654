namespace PrintArtistNetShell.UserControls.DuplexWizPages
{
    using System.Windows;
    using System.Windows.Controls;
    using PrintArtistNetShell.Windows;
    using MonetEngine.Controller;

    /// <summary>
    /// Interaction logic for DuplexWizPage_7.xaml: the last page; Finish stores the answers for
    /// the printer.
    /// </summary>
    public partial class DuplexWizPage_7 : UserControl
    {
        #region constructor

        public DuplexWizPage_7()
        {
            InitializeComponent();
        }

        #endregion

        #region public variables

        public DuplexPrintingWizWindow PrintingWizWindow { get; set; }

        #endregion

        #region public functions

        public void SetVisibility(System.Windows.Visibility visibility)
        {
            this.Visibility = visibility;
        }

        /// <summary>
        /// Called by the wizard after it handed the answers to the engine: they are kept for the
        /// printer, which then counts as set up (but not yet confirmed by a good print).
        /// </summary>
        public void OnFinish()
        {
            string printerName = PrintingWizWindow.PrinterName;
            ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.SaveDuplexSettings(printerName, PrintingWizWindow.PrinterType,
                PrintingWizWindow.PaperFedFrom, PrintingWizWindow.LineUpPaper, PrintingWizWindow.XPageWas, PrintingWizWindow.ArrowsPrinted);
            DuplexPrintingController.SetDuplexPrinterConfigured(printerName, true);
        }

        #endregion
    }
}
