namespace PrintArtistNetShell.UserControls.DuplexWizPages
{
    using System.Windows;
    using System.Windows.Controls;
    using PrintArtistNetShell.Windows;

    /// <summary>
    /// Interaction logic for DuplexWizPage_5.xaml: Next prints the second side of the test page
    /// on the sheet the user put back.
    /// </summary>
    public partial class DuplexWizPage_5 : UserControl
    {
        #region constructor

        public DuplexWizPage_5()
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
        /// Called by the wizard before it moves on to the next page.
        /// </summary>
        public void OnNext()
        {
            DuplexWizPage_3.PrintTestSide(PrintingWizWindow.PrinterName, 2);
        }

        #endregion
    }
}
