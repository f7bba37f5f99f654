/*
 * Wizard page choosing whether the envelope uses a left address insert. Showing it through
 * SetVisibility loads the choice from the owning wizard window into the list box, and hiding it
 * with Visibility.Hidden writes the locally held choice back. Selection changes only update the
 * local field, so PrintingWizWindow must be set before the page is shown or hidden.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.ComponentModel;
using MonetData;

namespace PrintArtistNetShell.UserControls.EnvelopeWizPages
{
    /// <summary>
    /// Interaction logic for EnvelopeWizPage_2.xaml
    /// </summary>
    public partial class EnvelopeWizPage_2 : UserControl
    {
        public EnvelopePrintingWizWindow PrintingWizWindow { get; set; }

        private MonetData.Enum.PrintingConfig.AddressInsert _addressInsert;

        public EnvelopeWizPage_2()
        {
            InitializeComponent();            
        }

        private void InitializeData()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }          

            // Only LeftAddressInsert selects item 2; NoLeftAddressInsert and any other value
            // select item 0.
            _addressInsert = PrintingWizWindow.AddressInsert;
            if (_addressInsert == MonetData.Enum.PrintingConfig.AddressInsert.NoLeftAddressInsert)
            {
                _lbxAddressInsert.SelectedIndex = 0;
            }
            else if (_addressInsert == MonetData.Enum.PrintingConfig.AddressInsert.LeftAddressInsert)
            {
                _lbxAddressInsert.SelectedIndex = 2;
            }
            else
            {
                _lbxAddressInsert.SelectedIndex = 0;
            }
        }

        public void SetVisibility(Visibility visibility)
        {
            this.Visibility = visibility;
            if (this.Visibility == Visibility.Visible)
            {
                OnActive();
            }
            else if (this.Visibility == Visibility.Hidden)
            {
                // Visibility.Collapsed triggers neither branch, so in that case the choice is not
                // written back to the window.
                KillActive();
            }
        }

        private void OnActive()
        {
            InitializeData();
        }
         

        private void KillActive()
        {
            PrintingWizWindow.AddressInsert = _addressInsert;
        }

        private void lbxAddressInsert_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = _lbxAddressInsert.SelectedIndex;
            // Items 0 and 1 both mean no left insert; any other index, such as -1 when nothing is
            // selected, keeps the previous value.
            if (index == 0 || index == 1)
            {
                _addressInsert = MonetData.Enum.PrintingConfig.AddressInsert.NoLeftAddressInsert;
            }
            else if (index == 2)
            {
                _addressInsert = MonetData.Enum.PrintingConfig.AddressInsert.LeftAddressInsert;
            }            
        }
        
    }
}
