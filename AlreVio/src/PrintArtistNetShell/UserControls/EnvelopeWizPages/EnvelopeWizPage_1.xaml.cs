/*
 * Wizard page for choosing how envelope paper is fed. It copies the value from PrintingWizWindow
 * into its list when shown and writes the chosen value back when hidden. PrintingWizWindow must be
 * set before SetVisibility is called. List indices 0, 1 and 2 map to short-edge feed, long-edge
 * feed and the multi-purpose tray.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using MonetData.Enum.PrintingConfig;
using MonetEngine;
using MonetData;
using MonetData.Enum;

namespace PrintArtistNetShell.UserControls.EnvelopeWizPages
{
    /// <summary>
    /// Interaction logic for EnvelopeWizPage_1.xaml
    /// </summary>
    public partial class EnvelopeWizPage_1 : UserControl
    {
        /// <summary>
        /// The page's working copy of the feed choice; it reaches the wizard window only in
        /// KillActive.
        /// </summary>
        private PaperFedFrom _paperFedFrom;

        public EnvelopePrintingWizWindow PrintingWizWindow { get; set; }

        public EnvelopeWizPage_1()
        {
            InitializeComponent();
        }

        private void InitializeData()
        {
            //Cannot remove this code snippet, or the designer will crash.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            _paperFedFrom = PrintingWizWindow.PaperFedFrom;
            if (_paperFedFrom == PaperFedFrom.ShortEdgeFeed)
            {
                _lbxFedFrom.SelectedIndex = 0;
            }
            else if (_paperFedFrom == PaperFedFrom.LongEdgeFeed)
            {
                _lbxFedFrom.SelectedIndex = 1;
            }
            else if (_paperFedFrom == PaperFedFrom.MultiPurposeTray)
            {
                _lbxFedFrom.SelectedIndex = 2;
            }
            else
            {
                // Any other feed value shows the first list entry.
                _lbxFedFrom.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Only Visible and Hidden trigger loading or saving; Collapsed changes visibility without
        /// writing the choice back.
        /// </summary>
        public void SetVisibility(Visibility visibility)
        {
            Visibility = visibility;
            if (Visibility == Visibility.Visible)
            {
                OnActive();
            }
            else if (Visibility == Visibility.Hidden)
            {
                KillActive();
            }
        }

        private void OnActive()
        {
            InitializeData();
        }

        private void KillActive()
        {
            PrintingWizWindow.PaperFedFrom = _paperFedFrom;
        }

        /// <summary>
        /// Any index other than 0 or 1, including -1 for no selection, maps to the multi-purpose
        /// tray.
        /// </summary>
        private void lbxFedFrom_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = _lbxFedFrom.SelectedIndex;
            if (index == 0)
            {
                _paperFedFrom = PaperFedFrom.ShortEdgeFeed;
            }
            else if (index == 1)
            {
                _paperFedFrom = PaperFedFrom.LongEdgeFeed;
            }
            else
            {
                _paperFedFrom = PaperFedFrom.MultiPurposeTray;
            }
        }
    }
}
