/*
 * Page four of the envelope printing wizard. Each time the page is shown, it reads the envelope
 * insert, address placement and paper feed from the owning wizard window, shows one column triple
 * of images matching that mix, and preselects the line-up list. While the page is open, the list
 * selection updates a cached line-up value, and hiding the page writes that value back to the
 * window. PrintingWizWindow must be assigned before the page first becomes visible, because both
 * showing and hiding read it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;


using MonetData.Enum.PrintingConfig;

namespace PrintArtistNetShell.UserControls.EnvelopeWizPages
{
    /// <summary>
    /// Interaction logic for EnvelopeWizPage_4.xaml
    /// </summary>
    public partial class EnvelopeWizPage_4 : UserControl
    {
        #region | Field 

        /// <summary>
        /// Built lazily on the first collapse call and reused afterwards: twelve left, twelve
        /// center and twelve right images, 36 in all.
        /// </summary>
        private List<Image> _listImage;

        /// <summary>
        /// Page-local copy of the line-up choice; it is written back to the wizard only when the
        /// page is hidden.
        /// </summary>
        private LineUpPaper _lineUpPaper;

        #endregion

        #region | property 

        /// <summary>
        /// Owning wizard window; it supplies the current settings and receives the line-up choice.
        /// </summary>
        public EnvelopePrintingWizWindow PrintingWizWindow
        {
            get; set;
        }

        #endregion


        #region | constructor 

        public EnvelopeWizPage_4()
        {
            InitializeComponent();
        }

        #endregion

        #region | private method 

        /// <summary>
        /// Invoked each time the page becomes visible, so the images and selection always reflect
        /// the wizard's current values.
        /// </summary>
        private void InitializeData()
        {
            // Stops before the wizard window is touched, because the designer has no window
            // assigned.
            if (DesignerProperties.GetIsInDesignMode(this)) return;          

            // Clears the triple shown last time, so at most one triple is visible afterwards.
            SetImagesAllCollapsed();

            EnvelopeInsert insert = PrintingWizWindow.EnvelopeInsert;
            AddressInsert addInsert = PrintingWizWindow.AddressInsert;
            PaperFedFrom feedFrom = PrintingWizWindow.PaperFedFrom;

            // Any address value other than Right falls into the else branch (sets 07 to 12), and
            // any feed other than Below uses the second inner branch. For example, Right with feed
            // Below and insert Left shows triple 03.
            if (addInsert == AddressInsert.Right)
            {
                if (feedFrom == PaperFedFrom.Below)
                {
                    // An insert value other than Bottom, Right or Left matches no branch and
                    // leaves all images collapsed.
                    if (insert == EnvelopeInsert.Bottom)
                    {
                        _imgLeft01.Visibility = Visibility.Visible;
                        _imgCenter01.Visibility = Visibility.Visible;
                        _imgRight01.Visibility = Visibility.Visible;
                    }
                    else if (insert == EnvelopeInsert.Right)
                    {
                        _imgLeft02.Visibility = Visibility.Visible;
                        _imgCenter02.Visibility = Visibility.Visible;
                        _imgRight02.Visibility = Visibility.Visible;
                    }
                    else if (insert == EnvelopeInsert.Left)
                    {
                        _imgLeft03.Visibility = Visibility.Visible;
                        _imgCenter03.Visibility = Visibility.Visible;
                        _imgRight03.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    if (insert == EnvelopeInsert.Bottom)
                    {
                        _imgLeft04.Visibility = Visibility.Visible;
                        _imgCenter04.Visibility = Visibility.Visible;
                        _imgRight04.Visibility = Visibility.Visible;
                    }
                    else if (insert == EnvelopeInsert.Right)
                    {
                        _imgLeft05.Visibility = Visibility.Visible;
                        _imgCenter05.Visibility = Visibility.Visible;
                        _imgRight05.Visibility = Visibility.Visible;
                    }
                    else if (insert == EnvelopeInsert.Left)
                    {
                        _imgLeft06.Visibility = Visibility.Visible;
                        _imgCenter06.Visibility = Visibility.Visible;
                        _imgRight06.Visibility = Visibility.Visible;
                    }
                }
            }
            else
            {
                if (feedFrom == PaperFedFrom.Below)
                {
                    if (insert == EnvelopeInsert.Bottom)
                    {
                        _imgLeft07.Visibility = Visibility.Visible;
                        _imgCenter07.Visibility = Visibility.Visible;
                        _imgRight07.Visibility = Visibility.Visible;
                    }
                    else if (insert == EnvelopeInsert.Right)
                    {
                        _imgLeft08.Visibility = Visibility.Visible;
                        _imgCenter08.Visibility = Visibility.Visible;
                        _imgRight08.Visibility = Visibility.Visible;
                    }
                    else if (insert == EnvelopeInsert.Left)
                    {
                        _imgLeft09.Visibility = Visibility.Visible;
                        _imgCenter09.Visibility = Visibility.Visible;
                        _imgRight09.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    if (insert == EnvelopeInsert.Bottom)
                    {
                        _imgLeft10.Visibility = Visibility.Visible;
                        _imgCenter10.Visibility = Visibility.Visible;
                        _imgRight10.Visibility = Visibility.Visible;
                    }
                    else if (insert == EnvelopeInsert.Right)
                    {
                        _imgLeft11.Visibility = Visibility.Visible;
                        _imgCenter11.Visibility = Visibility.Visible;
                        _imgRight11.Visibility = Visibility.Visible;
                    }
                    else if (insert == EnvelopeInsert.Left)
                    {
                        _imgLeft12.Visibility = Visibility.Visible;
                        _imgCenter12.Visibility = Visibility.Visible;
                        _imgRight12.Visibility = Visibility.Visible;
                    }
                }
            }

            // The cache is loaded before the list index is set. Any value other than Centered or
            // Left selects index 2.
            _lineUpPaper = PrintingWizWindow.LineUpPaper;
            if (_lineUpPaper == LineUpPaper.Centered)
                _lbxLineUpPaper.SelectedIndex = 0;
            else if (_lineUpPaper == LineUpPaper.Left)
                _lbxLineUpPaper.SelectedIndex = 1;
            else
                _lbxLineUpPaper.SelectedIndex = 2;
        }

        #endregion

        #region | Public Method 

        /// <summary>
        /// Public so a caller can clear the images without running the rest of the page setup.
        /// </summary>
        public void SetImagesAllCollapsed()
        {
            // The list can only be filled after InitializeComponent has created the named images;
            // the null check fills it once per page instance.
            if (_listImage == null)
            {
                _listImage = new List<Image>();
                _listImage.Add(_imgLeft01);
                _listImage.Add(_imgLeft02);
                _listImage.Add(_imgLeft03);
                _listImage.Add(_imgLeft04);
                _listImage.Add(_imgLeft05);
                _listImage.Add(_imgLeft06);
                _listImage.Add(_imgLeft07);
                _listImage.Add(_imgLeft08);
                _listImage.Add(_imgLeft09);
                _listImage.Add(_imgLeft10);
                _listImage.Add(_imgLeft11);
                _listImage.Add(_imgLeft12);

                _listImage.Add(_imgCenter01);
                _listImage.Add(_imgCenter02);
                _listImage.Add(_imgCenter03);
                _listImage.Add(_imgCenter04);
                _listImage.Add(_imgCenter05);
                _listImage.Add(_imgCenter06);
                _listImage.Add(_imgCenter07);
                _listImage.Add(_imgCenter08);
                _listImage.Add(_imgCenter09);
                _listImage.Add(_imgCenter10);
                _listImage.Add(_imgCenter11);
                _listImage.Add(_imgCenter12);

                _listImage.Add(_imgRight01);
                _listImage.Add(_imgRight02);
                _listImage.Add(_imgRight03);
                _listImage.Add(_imgRight04);
                _listImage.Add(_imgRight05);
                _listImage.Add(_imgRight06);
                _listImage.Add(_imgRight07);
                _listImage.Add(_imgRight08);
                _listImage.Add(_imgRight09);
                _listImage.Add(_imgRight10);
                _listImage.Add(_imgRight11);
                _listImage.Add(_imgRight12);
            }

            foreach (Image img in _listImage)
            {
                img.Visibility = Visibility.Collapsed;
            }
        }

        #endregion

        /// <summary>
        /// Only Visible and Hidden trigger work. Collapsed changes the page's visibility without
        /// saving the line-up choice to the wizard.
        /// </summary>
        public void SetVisibility(Visibility visibility)
        {
            this.Visibility = visibility;

            if (this.Visibility == Visibility.Visible)
            {
                OnActive();
            }
            else if (this.Visibility == Visibility.Hidden)
            {
                KillActive();
            }
        }

        private void OnActive()
        {                       
            InitializeData();
        }

        /// <summary>
        /// Saves the cached choice, including one the user picked since the page was shown.
        /// </summary>
        private void KillActive()
        {
            PrintingWizWindow.LineUpPaper = _lineUpPaper;
        }

        /// <summary>
        /// Maps list positions back to the enum in the same order InitializeData uses: 0 Centered,
        /// 1 Left, 2 Right. Any other index, such as -1 when nothing is selected, leaves the cached
        /// value unchanged.
        /// </summary>
        private void lbxLineUpPaper_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = _lbxLineUpPaper.SelectedIndex;
            switch (index)
            {
                case 0:
                    _lineUpPaper = LineUpPaper.Centered;
                    break;
                case 1:
                    _lineUpPaper = LineUpPaper.Left;
                    break;
                case 2:
                    _lineUpPaper = LineUpPaper.Right;
                    break;
                default:
                    break;
            }
        }
    }
}
