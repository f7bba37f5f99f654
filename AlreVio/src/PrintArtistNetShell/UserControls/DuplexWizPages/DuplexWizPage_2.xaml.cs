namespace PrintArtistNetShell.UserControls.DuplexWizPages
{
    using System.Windows;
    using System.Windows.Controls;
    using PrintArtistNetShell.Windows;
    using MonetData.Enum.PrintingConfig;

    /// <summary>
    /// Interaction logic for DuplexWizPage_2.xaml: how the paper lines up in the tray.
    /// </summary>
    public partial class DuplexWizPage_2 : UserControl
    {
        #region private variables

        private LineUpPaper _lineUpPaper;

        #endregion

        #region constructor

        public DuplexWizPage_2()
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

            _lineUpPaper = PrintingWizWindow.LineUpPaper;

            if (_lineUpPaper == LineUpPaper.luLeft)
            {
                _listBoxLineUpPaper.SelectedIndex = 0;
            }
            else if (_lineUpPaper == LineUpPaper.luCenter)
            {
                _listBoxLineUpPaper.SelectedIndex = 1;
            }
            else if (_lineUpPaper == LineUpPaper.luRight)
            {
                _listBoxLineUpPaper.SelectedIndex = 2;
            }
            else
            {
                _listBoxLineUpPaper.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The index follows the item order in the XAML; no selection (-1) keeps the last choice.
        /// </summary>
        private void lst_SelectionChanged(object sender,
            SelectionChangedEventArgs e)
        {
            switch (_listBoxLineUpPaper.SelectedIndex)
            {
                case 0:
                    _lineUpPaper = LineUpPaper.luLeft;
                    break;
                case 1:
                    _lineUpPaper = LineUpPaper.luCenter;
                    break;
                case 2:
                    _lineUpPaper = LineUpPaper.luRight;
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
            PrintingWizWindow.LineUpPaper = _lineUpPaper;
        }

        #endregion
    }
}
