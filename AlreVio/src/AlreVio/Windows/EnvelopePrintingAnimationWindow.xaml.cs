/*
 * Shows a picture of how to load an envelope into the printer named by PrinterName, then returns
 * the user's choice to print or cancel as the dialog result. The window holds 36 images in three
 * columns (Left, Center, Right) of twelve each; SetImagesAllCollapsed hides them all, and
 * Window_Loaded reads four envelope settings for the printer and makes at most one of them
 * visible. Address insert and paper feed pick a block of three image numbers, the insert
 * orientation picks one number within it, and the line-up setting picks the column. Combinations
 * not matched by the branches leave every image hidden. PrinterName has to be set before the
 * window loads, because the settings are read only then.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using MonetData.Enum.PrintingConfig;
using MonetEngine.Controller;

namespace AlreVio.Windows
{
    /// <summary>
    /// Interaction logic for EnvelopePrintingAnimationWindow.xaml
    /// </summary>
    public partial class EnvelopePrintingAnimationWindow : Window
    {
        #region Fields
        /// <summary>
        /// All 36 image controls, built on the first call to SetImagesAllCollapsed and reused on
        /// later calls.
        /// </summary>
        private List<Image> _listImage;
        #endregion
        #region Properties
        /// <summary>
        /// Printer whose envelope settings Window_Loaded looks up; it is read only when the window
        /// loads, so later changes do not alter the picture shown.
        /// </summary>
        public string PrinterName
        {
            get; set;
        }
        #endregion
        #region Constructor
        public EnvelopePrintingAnimationWindow()
        {
            InitializeComponent();
        }
        #endregion

        #region Utility Methods
        /// <summary>
        /// Hides every image so that at most one is visible afterwards; public, so a caller can
        /// reset the picture.
        /// </summary>
        public void SetImagesAllCollapsed()
        {
            // The list is filled only once; later calls go straight to collapsing.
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

            // Collapsed rather than Hidden, so the hidden images take no layout space.
            foreach (Image img in _listImage)
            {
                img.Visibility = Visibility.Collapsed;
            }
        }
        #endregion

        #region Event Handler

        /// <summary>
        /// Maps the printer's four envelope settings to one image number from 01 to 12 and one
        /// column. Numbers 01 to 06 belong to a ShortEdge address insert and 07 to 12 to any other;
        /// within each half, TopEdgeFirst feeding takes the first three and any other feed the next
        /// three; PortraitTopToLeft, PortraitTopToRight and LandscapeTopToLeft take the first,
        /// second and third of those. FlushLeft, FlushCenter and FlushRight choose the Left, Center
        /// or Right image. For example ShortEdge, a feed other than TopEdgeFirst,
        /// LandscapeTopToLeft and FlushRight show _imgRight06.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Collapses first so that an image made visible by an earlier load or call cannot stay
            // on screen beside the new one.
            SetImagesAllCollapsed();
            // Each of the four settings is looked up separately for PrinterName through
            // EnvelopePrintingController.
            EnvelopeInsert envInsert = EnvelopePrintingController.GetEnvelopePrintEnvelopeInsert(PrinterName);
            LineUpPaper lineUpPaper = EnvelopePrintingController.GetEnvelopePrintLineUpPaper(PrinterName);
            AddressInsert addessInsert = EnvelopePrintingController.GetEnvelopePrintAddressInsert(PrinterName);
            PaperFedFrom paperFedFrom = EnvelopePrintingController.GetEnvelopePrintPaperFedFrom(PrinterName);

            // Only ShortEdge is tested; every other AddressInsert value falls to the else branch
            // and images 07 to 12.
            if (addessInsert == AddressInsert.ShortEdge)
            {
                // Any PaperFedFrom value other than TopEdgeFirst takes the second triple of this
                // half, images 04 to 06.
                if (paperFedFrom == PaperFedFrom.TopEdgeFirst)
                {
                    // An EnvelopeInsert value other than these three matches no branch, so the
                    // method ends with all images collapsed.
                    if (envInsert == EnvelopeInsert.PortraitTopToLeft)
                    {
                        // Each match returns at once; a LineUpPaper value other than the three
                        // flush settings falls through and leaves nothing visible.
                        if (lineUpPaper == LineUpPaper.FlushLeft)
                        {
                            _imgLeft01.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushCenter)
                        {
                            _imgCenter01.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushRight)
                        {
                            _imgRight01.Visibility = Visibility.Visible;
                            return;
                        }
                    }
                    else if (envInsert == EnvelopeInsert.PortraitTopToRight)
                    {
                        // Second orientation of the triple: image 02 in the chosen column.
                        if (lineUpPaper == LineUpPaper.FlushLeft)
                        {
                            _imgLeft02.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushCenter)
                        {
                            _imgCenter02.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushRight)
                        {
                            _imgRight02.Visibility = Visibility.Visible;
                            return;
                        }
                    }
                    else if (envInsert == EnvelopeInsert.LandscapeTopToLeft)
                    {
                        if (lineUpPaper == LineUpPaper.FlushLeft)
                        {
                            _imgLeft03.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushCenter)
                        {
                            _imgCenter03.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushRight)
                        {
                            _imgRight03.Visibility = Visibility.Visible;
                            return;
                        }
                    }
                }
                else
                {
                    // Same three orientations as above, shifted by three: images 04, 05 and 06.
                    if (envInsert == EnvelopeInsert.PortraitTopToLeft)
                    {
                        if (lineUpPaper == LineUpPaper.FlushLeft)
                        {
                            _imgLeft04.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushCenter)
                        {
                            _imgCenter04.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushRight)
                        {
                            _imgRight04.Visibility = Visibility.Visible;
                            return;
                        }
                    }
                    else if (envInsert == EnvelopeInsert.PortraitTopToRight)
                    {
                        if (lineUpPaper == LineUpPaper.FlushLeft)
                        {
                            _imgLeft05.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushCenter)
                        {
                            _imgCenter05.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushRight)
                        {
                            _imgRight05.Visibility = Visibility.Visible;
                            return;
                        }
                    }
                    else if (envInsert == EnvelopeInsert.LandscapeTopToLeft)
                    {
                        if (lineUpPaper == LineUpPaper.FlushLeft)
                        {
                            _imgLeft06.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushCenter)
                        {
                            _imgCenter06.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushRight)
                        {
                            _imgRight06.Visibility = Visibility.Visible;
                            return;
                        }
                    }
                }
            }
            else
            {
                // Mirrors the ShortEdge branch with numbers offset by six: TopEdgeFirst gives 07
                // to 09 and any other feed 10 to 12.
                if (paperFedFrom == PaperFedFrom.TopEdgeFirst)
                {
                    if (envInsert == EnvelopeInsert.PortraitTopToLeft)
                    {
                        if (lineUpPaper == LineUpPaper.FlushLeft)
                        {
                            _imgLeft07.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushCenter)
                        {
                            _imgCenter07.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushRight)
                        {
                            _imgRight07.Visibility = Visibility.Visible;
                            return;
                        }
                    }
                    else if (envInsert == EnvelopeInsert.PortraitTopToRight)
                    {
                        if (lineUpPaper == LineUpPaper.FlushLeft)
                        {
                            _imgLeft08.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushCenter)
                        {
                            _imgCenter08.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushRight)
                        {
                            _imgRight08.Visibility = Visibility.Visible;
                            return;
                        }
                    }
                    else if (envInsert == EnvelopeInsert.LandscapeTopToLeft)
                    {
                        if (lineUpPaper == LineUpPaper.FlushLeft)
                        {
                            _imgLeft09.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushCenter)
                        {
                            _imgCenter09.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushRight)
                        {
                            _imgRight09.Visibility = Visibility.Visible;
                            return;
                        }
                    }
                }
                else
                {
                    // Last triple, reached when the address insert is not ShortEdge and the feed
                    // is not TopEdgeFirst; for example PortraitTopToRight with FlushCenter shows
                    // _imgCenter11.
                    if (envInsert == EnvelopeInsert.PortraitTopToLeft)
                    {
                        if (lineUpPaper == LineUpPaper.FlushLeft)
                        {
                            _imgLeft10.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushCenter)
                        {
                            _imgCenter10.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushRight)
                        {
                            _imgRight10.Visibility = Visibility.Visible;
                            return;
                        }
                    }
                    else if (envInsert == EnvelopeInsert.PortraitTopToRight)
                    {
                        if (lineUpPaper == LineUpPaper.FlushLeft)
                        {
                            _imgLeft11.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushCenter)
                        {
                            _imgCenter11.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushRight)
                        {
                            _imgRight11.Visibility = Visibility.Visible;
                            return;
                        }
                    }
                    else if (envInsert == EnvelopeInsert.LandscapeTopToLeft)
                    {
                        if (lineUpPaper == LineUpPaper.FlushLeft)
                        {
                            _imgLeft12.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushCenter)
                        {
                            _imgCenter12.Visibility = Visibility.Visible;
                            return;
                        }
                        else if (lineUpPaper == LineUpPaper.FlushRight)
                        {
                            // Last of the 36 cases; there is no code after the branches, so an
                            // unmatched combination simply returns.
                            _imgRight12.Visibility = Visibility.Visible;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes the window and makes ShowDialog return true; setting DialogResult requires the
        /// window to have been opened with ShowDialog.
        /// </summary>
        private void OnPrint(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        /// <summary>
        /// Closes the window with ShowDialog returning false; nothing read at load time is changed
        /// here.
        /// </summary>
        private void OnCancel(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        #endregion

    }
}
