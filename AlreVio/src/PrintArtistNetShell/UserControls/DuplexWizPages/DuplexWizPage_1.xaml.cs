namespace PrintArtistNetShell.UserControls.DuplexWizPages
{
    using System.Windows;
    using System.Windows.Controls;
    using PrintArtistNetShell.Windows;
    using MonetData.Enum.PrintingConfig;

    /// <summary>
    /// Interaction logic for DuplexWizPage_1.xaml: where the printer takes the paper from.
    /// </summary>
    public partial class DuplexWizPage_1 : UserControl
    {
        #region private variables

        private PaperFedFrom _paperFedFrom;

        #endregion

        #region constructor

        public DuplexWizPage_1()
        {
            InitializeComponent();
        }

        #endregion

        #region public variables

        public DuplexPrintingWizWindow PrintingWizWindow { get; set; }

        #endregion

        #region private functions

        /// <summary>
        /// In the designer, PrintingWizWindow is unset, so this returns before reading it. A value
        /// not in the list selects the first entry.
        /// </summary>
        private void InitializeData()
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            _paperFedFrom = PrintingWizWindow.PaperFedFrom;

            if (_paperFedFrom == PaperFedFrom.pfTop)
            {
                _listBoxPaperFedFrom.SelectedIndex = 0;
            }
            else if (_paperFedFrom == PaperFedFrom.pfFront)
            {
                _listBoxPaperFedFrom.SelectedIndex = 1;
            }
            else
            {
                _listBoxPaperFedFrom.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The index follows the item order in the XAML; no selection (-1) keeps the last choice.
        /// </summary>
        private void lst_SelectionChanged(object sender,
            SelectionChangedEventArgs e)
        {
            switch (_listBoxPaperFedFrom.SelectedIndex)
            {
                case 0:
                    _paperFedFrom = PaperFedFrom.pfTop;
                    break;
                case 1:
                    _paperFedFrom = PaperFedFrom.pfFront;
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region public functions

        /// <summary>
        /// Visible loads the window's value into the list, and Hidden writes the choice back.
        /// </summary>
        public void SetVisibility(System.Windows.Visibility visibility)
        {
            this.Visibility = visibility;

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
            PrintingWizWindow.PaperFedFrom = _paperFedFrom;
        }

        #endregion
    }
}
