/*
 * Drives the Facebook upload wizard. It builds a fixed list of pages (login, one description page
 * per image, review, upload, results), tracks which one is active, and exposes button flags and
 * visibilities for the hosting window to read. Next asks the active page's OnNext before moving,
 * while Back moves without asking. Both go through UpdateState, which picks the target from the
 * type of the page being left and passes data between pages through the shared
 * FBWizard_WizardData. Card page indexes are computed as offsets from the first card page, so the
 * order built in InitializePages must be kept.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace ShareModule.Facebook
{
    public class FBWizard_StateMachine
    {
        private bool m_bBackBtnEnabled;
        private bool m_bNextBtnEnabled;
        private bool m_bCancelBtnEnabled;
        private bool m_bFinishBtnEnabled;
        private bool m_bCanceBtnVisible;
        private bool m_bFinishBtnVisible;
        private bool m_bEnforceReset;
        /// <summary>
        /// Index into m_fbWizardPages of the page returned by ActivePage; 0 is the login page.
        /// </summary>
        private int m_nCurrentPage;
        private int m_nPreviousPage;
        private FBWizard_WizardData m_wizardData;
        private List<UserControl> m_fbWizardPages;
        /// <summary>
        /// Never assigned, so it holds default(Visibility), which is Visibility.Visible.
        /// </summary>
        private Visibility defaultVisibleState;
        /// <summary>
        /// Collapsed rather than Hidden, so hidden pages and buttons take no layout space.
        /// </summary>
        private Visibility defaultInvisibleState = Visibility.Collapsed;
        /// <summary>
        /// Kept so ResetStateMachine can build new wizard data from the same images on each cancel.
        /// </summary>
        private StringCollection m_imagesToUpload;

        /// <summary>
        /// ResetStateMachine must run first, because InitializePages reads the image list from the
        /// wizard data it creates.
        /// </summary>
        public FBWizard_StateMachine(StringCollection imagesToUpload)
        {
            m_imagesToUpload = imagesToUpload;
            ResetStateMachine();
            InitializePages();
        }

        /// <summary>
        /// Restores the starting button flags, returns to the login page and replaces the wizard
        /// data object, so values recorded on the old one are no longer read.
        /// </summary>
        private void ResetStateMachine()
        {
            m_bBackBtnEnabled = false;
            m_bCancelBtnEnabled = true;
            m_bFinishBtnEnabled = false;
            m_bCanceBtnVisible = true;
            m_bFinishBtnVisible = false;
            m_nCurrentPage = 0;
            m_nPreviousPage = 0;
            m_wizardData = new FBWizard_WizardData(m_imagesToUpload);
        }

        private void InitializePages()
        {
            m_fbWizardPages = new List<UserControl>();

            // create login page
            m_fbWizardPages.Add(new FBWizard_FacebookLoginPage());

            // create prompt
            string strPrompt = ResDict.StrDict["strCardDescriptionPrompt"];
            string strAddon = ResDict.StrDict["strCardDescriptionAddonText"];

            if (ConfigReader.AssemblyConfiguration == "HCS" || ConfigReader.AssemblyConfiguration == "Trial")
            {
                string val = ResDict.StrDict["strHCSCardDescriptionAddonText"];
            }
            if (ConfigReader.AssemblyConfiguration == "PA")
            {
                string val = ResDict.StrDict["strPACardDescriptionAddonText"];
            }

            // create card description page
            for (int i = 0; i < m_wizardData.ListOfImagesToUpload.Count; i++)
            {
                int j = i;
                {
                    // One page per image, in list order, with id i equal to the image index.
                    // UpdateState relies on that id and on these pages sitting together right
                    // after the login page. With three images the list is login 0, cards 1 to 3,
                    // review 4, upload 5, results 6.
                    m_fbWizardPages.Add(new FBWizard_CardDescriptionPage(m_wizardData.ListOfImagesToUpload[j], strPrompt, "", i));
                }            
            }

            // create review page
            m_fbWizardPages.Add(new FBWizard_ReviewPage());

            // create upload and result pages
            m_fbWizardPages.Add(new FBWizard_UploadPage());
            m_fbWizardPages.Add(new FBWizard_ResultsPage());

            // make all pages invisible
            foreach (FBWizardPage wizPage in m_fbWizardPages)
            {
                // Each entry is cast to FBWizardPage here, so every page added to the list must
                // derive from it.
                wizPage.SetVisibility(defaultInvisibleState);
            }
        }

        public string GetFBAccessToken()
        {
            return m_wizardData.FBAccessToken;
        }

        /// <summary>
        /// Compares exact runtime types, so subclasses of a page type don't match. Returns the
        /// first match, which for the card type is the first card page, and 0, the login page, when
        /// nothing matches.
        /// </summary>
        private int GetPageIndex(Type pageType)
        {
            for (int i = 0; i < m_fbWizardPages.Count; i++)
            {
                if (pageType == m_fbWizardPages[i].GetType())
                {
                    return i;
                }
            }
            return 0;
        }

        private void PrepareEachPageForReset()
        {
            // loop through each page to prepare them for reset
            foreach (FBWizardPage wizPage in m_fbWizardPages)
            {
                wizPage.IsForceLogout = true;
            }
        }

        /// <summary>
        /// Updates page states based on navigation.
        /// </summary>
        /// <param name="lastState">The last state of the page before navigating away.</param>
        /// <param name="direction">Indicates if navigating Back or Next.</param>
        private void UpdateState(object lastState, NavigationDirection direction)
        {
            // Stays 0, the login page, for any page and direction no branch handles, such as Back
            // from the upload page or any move from the results page.
            int nNewPage = 0;
            // On by default; only the review and upload branches turn it off.
            m_bNextBtnEnabled = true;
            if (lastState == null)
            {
                // A null last state comes from GotoLoginPage and always leads to the login page,
                // whatever the direction.
                nNewPage = GetPageIndex(typeof(FBWizard_FacebookLoginPage));
                m_bBackBtnEnabled = false;
            }
            else if (lastState is FBWizard_FacebookLoginPage)
            {
                m_bBackBtnEnabled = false;
                // Username and token are copied on both Next and Back, before the target page is
                // chosen.
                m_wizardData.Username = (lastState as FBWizard_FacebookLoginPage).Username;
                m_wizardData.FBAccessToken = (lastState as FBWizard_FacebookLoginPage).AccessToken;

                if (direction == NavigationDirection.Next)
                {
                    // The first card page, which receives the token just copied.
                    nNewPage = GetPageIndex(typeof(FBWizard_CardDescriptionPage));
                    ((FBWizard_CardDescriptionPage)m_fbWizardPages[nNewPage]).SetAccessToken(m_wizardData.FBAccessToken);
                }
                else if (direction == NavigationDirection.Back)
                {
                    // nothing to do
                }
            }
            else if (lastState is FBWizard_CardDescriptionPage)
            {
                m_bBackBtnEnabled = true;
                // PageId is the image index set in InitializePages, so it picks both the
                // description slot and the neighbouring pages.
                int nLastImageIndex = (lastState as FBWizard_CardDescriptionPage).PageId;

                if (direction == NavigationDirection.Next)
                {
                    // save away the description
                    m_wizardData.RecordDescription(nLastImageIndex, (lastState as FBWizard_CardDescriptionPage).Description);

                    // With 3 images, leaving id 0 gives page 1 + 0 + 1 = 2, the page for image 1;
                    // leaving id 2 fails the test and goes to review.
                    if (nLastImageIndex < m_wizardData.ImageCount - 1)
                    {
                        // go to the next card description page
                        nNewPage = GetPageIndex(typeof(FBWizard_CardDescriptionPage)) + nLastImageIndex + 1;
                    }
                    else
                    {
                        // Each time the last card is left, the review page gets new lists of all
                        // image paths and recorded descriptions, plus the upload targets.
                        nNewPage = GetPageIndex(typeof(FBWizard_ReviewPage));
                        List<string> images = new List<string>();
                        List<string> descriptions = new List<string>();
                        foreach (string str in m_wizardData.ListOfImagesToUpload)
                        {
                            images.Add(str);                            
                        }

                        foreach (string withTag in m_wizardData.GetDescriptions())
                        {
                            descriptions.Add(withTag);                           
                        }
                        ((FBWizard_ReviewPage)m_fbWizardPages[nNewPage]).InitCardWithData(images, descriptions, m_wizardData.UploadTarget);
                    }
                }
                else if (direction == NavigationDirection.Back)
                {
                    // Back from the first image returns to the login page with Back disabled.
                    // Otherwise, leaving id 2 goes to page 1 + 2 - 1 = 2, the page for image 1.
                    if (nLastImageIndex == 0)
                    {
                        m_bBackBtnEnabled = false;
                        nNewPage = GetPageIndex(typeof(FBWizard_FacebookLoginPage));
                    }
                    else
                    {
                        nNewPage = GetPageIndex(typeof(FBWizard_CardDescriptionPage)) + nLastImageIndex - 1;
                    }
                }
			}
            else if (lastState is FBWizard_ReviewPage)
            {
                if (direction == NavigationDirection.Next)
                {
                    // go to the status page
                    m_bBackBtnEnabled = false;
                    // On the upload page every button except Cancel is disabled.
                    m_bNextBtnEnabled = false;
                    m_bCancelBtnEnabled = true;
                    m_bFinishBtnEnabled = false;
                    m_bCanceBtnVisible = true;
                    m_bFinishBtnVisible = false;

                    // The upload page receives the wizard data holding the descriptions, token and
                    // upload targets.
                    nNewPage = GetPageIndex(typeof(FBWizard_UploadPage));
                    ((FBWizard_UploadPage)m_fbWizardPages[nNewPage]).UploadData = m_wizardData;
                }
                else if (direction == NavigationDirection.Back)
                {
                    // go back to the prev card description page
                    m_bBackBtnEnabled = true;
                    m_bCancelBtnEnabled = true;
                    m_bFinishBtnEnabled = false;
                    m_bCanceBtnVisible = true;
                    m_bFinishBtnVisible = false;

                    // Returns to the last image's page; with 3 images that is 1 + 2 = 3.
                    nNewPage = GetPageIndex(typeof(FBWizard_CardDescriptionPage)) + (m_wizardData.ImageCount - 1);
                }
            }
            else if (lastState is FBWizard_UploadPage)
            {
                if (direction == NavigationDirection.Next)
                {
                    // On the results page only Finish is enabled and visible, and Cancel is
                    // hidden.
                    m_bBackBtnEnabled = false;
                    m_bNextBtnEnabled = false;
                    m_bCancelBtnEnabled = false;
                    m_bFinishBtnEnabled = true;
                    m_bCanceBtnVisible = false;
                    m_bFinishBtnVisible = true;

                    nNewPage = GetPageIndex(typeof(FBWizard_ResultsPage));
                    // The results page gets a success flag and then either the upload page's error
                    // messages or its page URL, never both.
                    bool bError = (lastState as FBWizard_UploadPage).IsErrorOccurred;
                    ((FBWizard_ResultsPage)m_fbWizardPages[nNewPage]).IsSuccess = !bError;
                    if (bError)
                    {
                        ((FBWizard_ResultsPage)m_fbWizardPages[nNewPage]).ErrorMessages = (lastState as FBWizard_UploadPage).Error;
                    }
                    else
                    {
                        ((FBWizard_ResultsPage)m_fbWizardPages[nNewPage]).Uri = (lastState as FBWizard_UploadPage).PageUrl;
                    }
                }
            }

            // The active page changes only here, after the button flags above are set.
            m_nCurrentPage = nNewPage;
        }

        public bool IsBackBtnEnabled => m_bBackBtnEnabled;

        public bool IsNextBtnEnabled => m_bNextBtnEnabled;

        public bool IsCanceLBtnEnabled => m_bCancelBtnEnabled;

        public bool IsFinishBtnEnabled => m_bFinishBtnEnabled;

        public Visibility CancelBtnVisibility => m_bCanceBtnVisible ? defaultVisibleState : defaultInvisibleState;

        public Visibility FinishBtnVisibility => m_bFinishBtnVisible ? defaultVisibleState : defaultInvisibleState;

        public Visibility LogoutBtnVisibility
        {
            get
            {
                // Hidden, unlike Collapsed, keeps the button's layout space on the upload page.
                // Elsewhere the button is shown only once a username has been recorded from the
                // login page.
                int nUploadPage = GetPageIndex(typeof(FBWizard_UploadPage));
                if (nUploadPage == m_nCurrentPage)
                {
                    return Visibility.Hidden;
                }
                else
                {
                    return string.IsNullOrEmpty(m_wizardData.Username) ? defaultInvisibleState : defaultVisibleState;
                }
            }
        }

        public UserControl ActivePage
        {
            get
            {
                // Returns null for an out-of-range index; Next then does nothing, because a null
                // page fails its check.
                if (m_nCurrentPage >= 0 && m_nCurrentPage < m_fbWizardPages.Count)
                {
                    return m_fbWizardPages[m_nCurrentPage];
                }
                else
                {
                    return null;
                }
            }
        }

        public string Username => m_wizardData.Username;

        public bool IsEnforceReset
        {
            get => m_bEnforceReset;
            set
            {
                // Setting true marks every page with IsForceLogout before the value is stored;
                // setting false leaves the page flags as they are.
                if (value)
                {
                    PrepareEachPageForReset();
                }
                m_bEnforceReset = value;
            }
        }

        /// <summary>
        /// Cancel the Wizard
        /// </summary>
        public void Cancel()
        {
            // Resets flags, data and the current index but keeps the existing page instances and
            // their contents.
            ResetStateMachine();
        }

        /// <summary>
        /// Redirects to login page forcibly.
        /// </summary>
        public void GotoLoginPage()
        {
            UpdateState(null, NavigationDirection.Next);
        }

        /// <summary>
        /// Go forward 
        /// </summary>
        public void Next()
        {
            FBWizardPage wizPage = ActivePage as FBWizardPage;
            // Moves only when the active page is an FBWizardPage and its OnNext accepts the move.
            if (wizPage != null && wizPage.OnNext())
            {
                UpdateState(ActivePage, NavigationDirection.Next);
            }
        }

        /// <summary>
        /// Go back
        /// </summary>
        public void Back()
        {
            // Unlike Next, Back does not ask the page to validate.
            UpdateState(ActivePage, NavigationDirection.Back);
        }

        /// <summary>
        /// Signals end
        /// </summary>
        public void Finish()
        {
        }

        /// <summary>
        /// Selects the branch UpdateState takes for the page being left.
        /// </summary>
        private enum NavigationDirection
        {
            Back = 0,
            Next = 1
        }
    }
}
