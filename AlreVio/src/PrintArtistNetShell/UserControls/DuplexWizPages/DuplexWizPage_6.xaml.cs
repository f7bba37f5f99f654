namespace PrintArtistNetShell.UserControls.DuplexWizPages
{
    using System.Windows;
    using System.Windows.Controls;
    using PrintArtistNetShell.Windows;
    using MonetData.Enum.PrintingConfig;

    /// <summary>
    /// Interaction logic for DuplexWizPage_6.xaml: which arrows the second side of the test page shows.
    /// </summary>
    public partial class DuplexWizPage_6 : UserControl
    {
        #region private variables

        private ArrowsPrinted _arrowsPrinted;

        #endregion

        #region constructor

        public DuplexWizPage_6()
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

            _arrowsPrinted = PrintingWizWindow.ArrowsPrinted;

            if (_arrowsPrinted == ArrowsPrinted.apOneAll)
            {
                _listBoxArrowsPrinted.SelectedIndex = 0;
            }
            else if (_arrowsPrinted == ArrowsPrinted.apOneOne)
            {
                _listBoxArrowsPrinted.SelectedIndex = 1;
            }
            else if (_arrowsPrinted == ArrowsPrinted.apTwoAll)
            {
                _listBoxArrowsPrinted.SelectedIndex = 2;
            }
            else if (_arrowsPrinted == ArrowsPrinted.apTwoOne)
            {
                _listBoxArrowsPrinted.SelectedIndex = 3;
            }
            else
            {
                _listBoxArrowsPrinted.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The index follows the item order in the XAML; no selection (-1) keeps the last choice.
        /// </summary>
        private void lst_SelectionChanged(object sender,
            SelectionChangedEventArgs e)
        {
            switch (_listBoxArrowsPrinted.SelectedIndex)
            {
                case 0:
                    _arrowsPrinted = ArrowsPrinted.apOneAll;
                    break;
                case 1:
                    _arrowsPrinted = ArrowsPrinted.apOneOne;
                    break;
                case 2:
                    _arrowsPrinted = ArrowsPrinted.apTwoAll;
                    break;
                case 3:
                    _arrowsPrinted = ArrowsPrinted.apTwoOne;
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
            PrintingWizWindow.ArrowsPrinted = _arrowsPrinted;
        }

        #endregion
    }
}
