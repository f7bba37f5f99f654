/*
 * A wizard page that lets the user choose the envelope insert option. It reads the wizard window's
 * address-insert and paper-feed settings to decide which of two list boxes and which guide image
 * to show. It then preselects the list entry that matches the wizard's current envelope insert.
 * Selection changes update only a local copy, which is written back to the wizard when
 * SetVisibility hides the page. PrintingWizWindow must be set before the page becomes visible,
 * because InitializeData reads from it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using MonetData;

namespace PrintArtistNetShell.UserControls.EnvelopeWizPages
{
    /// <summary>
    /// Interaction logic for EnvelopeWizPage_3.xaml
    /// </summary>
    public partial class EnvelopeWizPage_3 : UserControl
    {
        /// <summary>
        /// The owning wizard window, which is both the source of the current settings and the place
        /// the chosen insert is written back to.
        /// </summary>
        EnvelopePrintingWizWindow  _buddy;
        /// <summary>
        /// Holds the pending choice while the page is active; KillActive copies it back to the
        /// wizard.
        /// </summary>
        MonetData.Enum.PrintingConfig.EnvelopeInsert _envelopeInsert;

        #region Public Members ---------------------------------------------------


        public EnvelopePrintingWizWindow PrintingWizWindow
        {
            get { return _buddy; }
            set { _buddy = value; }
        }

        #endregion ---------------------------- Public Members


        public EnvelopeWizPage_3()
        {
            InitializeComponent();
        }

        //--------------------------------------------------------------------------
        void InitializeData()
        {
            // In the designer there is no wizard window to read from, so initialization stops
            // here.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            ListBox lbx = null;

            MonetData.Enum.PrintingConfig.PaperFedFrom      paperFedFrom    = ((EnvelopePrintingWizWindow)PrintingWizWindow).PaperFedFrom;
            MonetData.Enum.PrintingConfig.AddressInsert     addressInsert   = ((EnvelopePrintingWizWindow)PrintingWizWindow).AddressInsert;

            // Flap_Dpwn selects the flap-down list; every other address-insert value uses the
            // flap-up list.
            if (MonetData.Enum.PrintingConfig.AddressInsert.Flap_Dpwn == addressInsert)
            {
                lbx = _lbxEnvelopeInsertFlapDown;

                _lbxEnvelopeInsertFlapDown.Visibility   = Visibility.Visible;
                _lbxEnvelopeInsertFlapUp.Visibility     = Visibility.Hidden;

                // Each branch shows exactly one of the two images for the chosen flap layout,
                // based on whether paper is fed from Back.
                if (MonetData.Enum.PrintingConfig.PaperFedFrom.Back == paperFedFrom)
                {
                    _imgFlapDownFrontFeed.Visibility = Visibility.Visible;
                    _imgFlapDownBackFeed.Visibility = Visibility.Hidden;
                }
                else
                {
                    _imgFlapDownFrontFeed.Visibility = Visibility.Hidden;
                    _imgFlapDownBackFeed.Visibility = Visibility.Visible;
                }
            }
            else
            {
                lbx = _lbxEnvelopeInsertFlapUp;

                _lbxEnvelopeInsertFlapDown.Visibility   = Visibility.Hidden;
                _lbxEnvelopeInsertFlapUp.Visibility     = Visibility.Visible;

                if (MonetData.Enum.PrintingConfig.PaperFedFrom.Back == paperFedFrom)
                {
                    _imgFlapUpFrontFeed.Visibility  = Visibility.Visible;
                    _imgFlapUpBackFeed.Visibility   = Visibility.Hidden;
                }
                else
                {
                    _imgFlapUpFrontFeed.Visibility  = Visibility.Hidden;
                    _imgFlapUpBackFeed.Visibility   = Visibility.Visible;
                 }
            }

            _envelopeInsert = ((EnvelopePrintingWizWindow)PrintingWizWindow).EnvelopeInsert;

            // Normal maps to 0, Left to 1, and any other value to 2. This matches the selection
            // handler, so a Right insert becomes index 2 and maps back to Right.
            if (MonetData.Enum.PrintingConfig.EnvelopeInsert.Normal == _envelopeInsert)
            {
                lbx.SelectedIndex = 0;
            }
            else if (MonetData.Enum.PrintingConfig.EnvelopeInsert.Left == _envelopeInsert)
            {
                lbx.SelectedIndex = 1;
            }
            else
            {
                lbx.SelectedIndex = 2;
            }
        }

        //--------------------------------------------------------------------------
        public void SetVisibility(Visibility visibility)
        {
            // Only Visible and Hidden trigger work; Collapsed changes visibility without saving
            // the choice to the wizard.
            Visibility = visibility;

            if (Visibility.Visible == Visibility)        // turning visible?      
            {
                OnActive();
            }
            else if (Visibility.Hidden == Visibility)   // turning invisible?  
            {
                KillActive();
            }
        }

        //--------------------------------------------------------------------------
        void OnActive()
        {
            // The page is rebuilt from the wizard's settings each time it becomes visible, so
            // changes made on earlier pages are picked up.
            InitializeData();
        }

        //--------------------------------------------------------------------------
        void KillActive()
        {
            ((EnvelopePrintingWizWindow  )PrintingWizWindow).EnvelopeInsert = _envelopeInsert;
        }

        //--------------------------------------------------------------------------
        // highlight selection changed
        private void lbxEnvelopeInsert_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reads sender rather than a named field, so the handler works for whichever list box
            // raised the event.
            ListBox lbxName = sender as ListBox;

            int i = lbxName.SelectedIndex;

            // An index of -1 (no selection) or any index above 2 leaves _envelopeInsert unchanged.
            if (0 == i)
            {
                _envelopeInsert = MonetData.Enum.PrintingConfig.EnvelopeInsert.Normal;
            }
            else if (1 == i)
            {
                _envelopeInsert = MonetData.Enum.PrintingConfig.EnvelopeInsert.Left;
            }
            else if (2 == i)
            {
                _envelopeInsert = MonetData.Enum.PrintingConfig.EnvelopeInsert.Right;
            }

        }

    }

}
