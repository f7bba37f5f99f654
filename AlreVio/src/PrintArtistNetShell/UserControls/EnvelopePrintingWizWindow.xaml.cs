using System.Windows;
using System.Windows.Controls;

using MonetData.Enum.PrintingConfig;
using MonetEngine.Controller;
using PrintArtistNetShell.UserControls.EnvelopeWizPages;

namespace PrintArtistNetShell.UserControls
{
    /// <summary>
    /// The envelope printing wizard: four pages ask how the printer takes envelopes (feed, address
    /// side, insert edge, line-up); Finish stores the answers for the printer.
    /// </summary>
    public partial class EnvelopePrintingWizWindow : Window
    {
        private int _activePage;
        private UserControl[] _envelopeWizPages;

        /// <summary>
        /// Printer the answers are read and stored for; set it before the window is shown.
        /// </summary>
        public string PrinterName { get; set; }

        public PaperFedFrom PaperFedFrom { get; set; }

        public AddressInsert AddressInsert { get; set; }

        public EnvelopeInsert EnvelopeInsert { get; set; }

        public LineUpPaper LineUpPaper { get; set; }

        public EnvelopePrintingWizWindow()
        {
            InitializeComponent();

            _envelopeWizPage_1.PrintingWizWindow = this;
            _envelopeWizPage_2.PrintingWizWindow = this;
            _envelopeWizPage_3.PrintingWizWindow = this;
            _envelopeWizPage_4.PrintingWizWindow = this;

            // Array order is wizard order.
            _envelopeWizPages = new UserControl[] { _envelopeWizPage_1, _envelopeWizPage_2, _envelopeWizPage_3, _envelopeWizPage_4 };
        }

        /// <summary>
        /// The answers start from those stored for the printer, else from the engine's; the pages
        /// start collapsed, so that none writes its empty choice back before it was shown.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            PaperFedFrom paperFedFrom;
            AddressInsert addressInsert;
            EnvelopeInsert envelopeInsert;
            LineUpPaper lineUpPaper;
            if (ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.ReadEnvelopeSettings(PrinterName, out paperFedFrom, out addressInsert, out envelopeInsert, out lineUpPaper))
            {
                PaperFedFrom = paperFedFrom;
                AddressInsert = addressInsert;
                EnvelopeInsert = envelopeInsert;
                LineUpPaper = lineUpPaper;
            }
            else
            {
                PaperFedFrom = EnvelopePrintingController.GetEnvelopePrintPaperFedFrom(PrinterName);
                AddressInsert = EnvelopePrintingController.GetEnvelopePrintAddressInsert(PrinterName);
                EnvelopeInsert = EnvelopePrintingController.GetEnvelopePrintEnvelopeInsert(PrinterName);
                LineUpPaper = EnvelopePrintingController.GetEnvelopePrintLineUpPaper(PrinterName);
            }

            foreach (UserControl page in _envelopeWizPages)
            {
                page.Visibility = Visibility.Collapsed;
            }
            _activePage = 0;
            SetPageVisibility(_envelopeWizPages[_activePage], Visibility.Visible);
            UpdateButtons();
        }

        /// <summary>
        /// Back is off on the first page; Finish takes the place of Next on the last one.
        /// </summary>
        private void UpdateButtons()
        {
            bool isLast = (_activePage == _envelopeWizPages.Length - 1);
            _backBtn.IsEnabled = (_activePage > 0);
            _nextBtn.IsEnabled = !isLast;
            _nextBtn.Visibility = isLast ? Visibility.Hidden : Visibility.Visible;
            _finishBtn.Visibility = isLast ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Hiding a page stores its choice in this window; showing one loads the current answers.
        /// </summary>
        private void SetPageVisibility(UserControl wizPage, Visibility visibility)
        {
            if (wizPage is EnvelopeWizPage_1)
            {
                ((EnvelopeWizPage_1)wizPage).SetVisibility(visibility);
            }
            else if (wizPage is EnvelopeWizPage_2)
            {
                ((EnvelopeWizPage_2)wizPage).SetVisibility(visibility);
            }
            else if (wizPage is EnvelopeWizPage_3)
            {
                ((EnvelopeWizPage_3)wizPage).SetVisibility(visibility);
            }
            else if (wizPage is EnvelopeWizPage_4)
            {
                ((EnvelopeWizPage_4)wizPage).SetVisibility(visibility);
            }
        }

        private void GoToPage(int page)
        {
            SetPageVisibility(_envelopeWizPages[_activePage], Visibility.Hidden);
            _envelopeWizPages[_activePage].Visibility = Visibility.Collapsed;
            _activePage = page;
            SetPageVisibility(_envelopeWizPages[_activePage], Visibility.Visible);
            UpdateButtons();
        }

        private void OnBack(object sender, RoutedEventArgs e)
        {
            if (_activePage > 0)
            {
                GoToPage(_activePage - 1);
            }
        }

        private void OnNext(object sender, RoutedEventArgs e)
        {
            if (_activePage < _envelopeWizPages.Length - 1)
            {
                GoToPage(_activePage + 1);
            }
        }

        /// <summary>
        /// The last page's choice is taken, then the answers are stored for the printer and handed
        /// to the engine that prints the envelope. Cancel closes without storing.
        /// </summary>
        private void OnFinish(object sender, RoutedEventArgs e)
        {
            SetPageVisibility(_envelopeWizPages[_activePage], Visibility.Hidden);

            ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.SaveEnvelopeSettings(PrinterName, PaperFedFrom, AddressInsert, EnvelopeInsert, LineUpPaper);
            EnvelopePrintingController.SetEnvelopePrintSettings(PrinterName, PaperFedFrom, AddressInsert, EnvelopeInsert, LineUpPaper);

            DialogResult = true;
        }
    }
}
