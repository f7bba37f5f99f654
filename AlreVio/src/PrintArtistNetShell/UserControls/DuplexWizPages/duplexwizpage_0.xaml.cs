/*
 * A wizard page that lets the user choose between simplex and Epson duplex printing. The choice
 * lives in _printerType. Showing the page through SetVisibility loads it from the owning
 * DuplexPrintingWizWindow into the list box, selection changes update it, and hiding the page
 * writes it back to the window. PrintingWizWindow must be set before the page is first shown or
 * hidden.
 */
namespace PrintArtistNetShell.UserControls.DuplexWizPages
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using PrintArtistNetShell.Windows;
    using MonetData.Enum.PrintingConfig;

    /// <summary>
    /// Interaction logic for DuplexWizPage_0.xaml
    /// </summary>
    public partial class DuplexWizPage_0 : UserControl
    {
        #region private variables

        /// <summary>
        /// Working copy of the printer type while the page is active; it reaches the window only in
        /// KillActive.
        /// </summary>
        private PrinterType _printerType;

        #endregion

        #region constructor

        public DuplexWizPage_0()
        {
            InitializeComponent();
        }

        #endregion

        #region public variables

        public DuplexPrintingWizWindow PrintingWizWindow { get; set;}

        #endregion

        #region private functions

        private void InitializeData()
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            _printerType = PrintingWizWindow.PrinterType;

            // Only EpsonDuplex selects the second entry; Simplex and every other type select the
            // first.
            if (_printerType == PrinterType.Simplex)
            {
                _listBoxPrinterType.SelectedIndex = 0;
            }
            else if (_printerType == PrinterType.EpsonDuplex)
            {
                _listBoxPrinterType.SelectedIndex = 1;
            }
            else
            {
                _listBoxPrinterType.SelectedIndex = 0;
            }
        }

        private void lst_SelectionChanged(object sender,
            SelectionChangedEventArgs e)
        {
            // Index 0 means Simplex. Any other index, including -1 when nothing is selected, means
            // EpsonDuplex.
            switch (_listBoxPrinterType.SelectedIndex)
            {
                case 0:
                    _printerType = PrinterType.Simplex;
                    break;
                default:
                    _printerType = PrinterType.EpsonDuplex;
                    break;
            }
        }

        #endregion

        #region public functions

        public void SetVisibility(System.Windows.Visibility visibility)
        {
            this.Visibility = visibility;

            // Collapsed matches neither branch, so collapsing the page neither reloads nor stores
            // the choice.
            if (this.Visibility == System.Windows.Visibility.Visible)
            {
                this.OnActive();
            }
            else if (this.Visibility == System.Windows.Visibility.Hidden)
            {
                this.KillActive();
            }
        }

        private void OnActive()
        {
            this.InitializeData();
        }

        private void KillActive()
        {
            // store values.
            PrintingWizWindow.PrinterType = _printerType;
        }

        #endregion
    }
}
