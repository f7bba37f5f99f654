using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Collections.Specialized;

namespace ShareModule.Facebook
{
    /// <summary>
    /// Interaction logic for FBWizard_MainWindow.xaml
    /// </summary>
    public partial class FBWizard_MainWindow : Window
    {
        StringCollection m_imagesToUpload;

        //
        // The wizards each have their own state machine. When the wizard is done interacting with the model, its state machine can be use to update.
        //

        FBWizard_StateMachine m_stateMachine;
        public FBWizard_StateMachine StateMachine
        {
            get
            {
                return m_stateMachine;
            }
        }

        /// <summary>
        /// The image list is kept so each reset builds a new state machine from the same photos.
        /// </summary>
        public FBWizard_MainWindow(StringCollection imagesToUpload)
        {
            InitializeComponent();

            // save the image to be post later on

            m_imagesToUpload = imagesToUpload;

            ResetAndStart(false);
        }

        /// <summary>
        /// Reset the state machine to version 0. In version 0, it contains nothing in the model.
        /// </summary>
        void ResetAndStart(bool fullReset)
        {
            string strCurrentFBAccessToken = null;

            if (m_stateMachine != null)
            {
                strCurrentFBAccessToken = m_stateMachine.GetFBAccessToken();
            }

            m_stateMachine = new FBWizard_StateMachine(m_imagesToUpload);

            if (fullReset)
            {
                m_stateMachine.IsEnforceReset = true;
            }

            UpdateStateMachine(strCurrentFBAccessToken);
        }

        /// <summary>
        /// This function is responsible setting the buttons' state from the state machine information.
        /// </summary>
        /// <param name="strAccessToken">
        /// The access token got from the FB login. This is to be passed back to the WIZARD_LOGIN page if it's a reset operation so that the login details need not be reentered.
        /// </param>
        void UpdateStateMachine(string strAccessToken)
        {
            // Only the active page is hosted; the previous one is removed before the new one is
            // added.
            wizardPages.Children.Clear();

            EnableWizardControls();

            btnBack.IsEnabled = StateMachine.IsBackBtnEnabled;
            btnNext.IsEnabled = StateMachine.IsNextBtnEnabled;

            btnCancel.Visibility = StateMachine.CancelBtnVisibility;
            btnFinish.Visibility = StateMachine.FinishBtnVisibility;

            // Once Finish shows, Back and Next stay hidden; nothing here makes them visible again.
            if (StateMachine.FinishBtnVisibility == Visibility.Visible)
            {
                //
                // Hide all other buttons at the bottom when there's only one button [HELP + FINISH]
                //

                btnBack.Visibility = Visibility.Hidden;
                btnNext.Visibility = Visibility.Hidden;
            }

            btnLogout.Visibility = StateMachine.LogoutBtnVisibility;

            lblUsername.Content = StateMachine.Username;

            wizardPages.Children.Add(StateMachine.ActivePage);

            if (StateMachine.ActivePage is FBWizardPage)
            {
                FBWizardPage wizardPage = StateMachine.ActivePage as FBWizardPage;

                if (wizardPage.IsFullScreenMode)
                {
                    DisableWizardControls();
                }
                else
                {
                    EnableWizardControls();
                }

                // Auto-advance pages trigger Next themselves through the callback, as the upload
                // page does when its queue empties.
                if (wizardPage.IsRequireAutoAdvance)
                {
                    wizardPage.SetCallback(new System.Action(() => { EnableWizardControlsAndAdvance(); }));
                }
                else
                {
                    wizardPage.SetCallback(new System.Action(() => { EnableWizardControls(); }));
                }

                if (wizardPage.IsRequireCancel)
                {
                    wizardPage.SetCancelCallback(new System.Action(() => { CancelWizard(); }));
                }

                // if this is a full reset, it's to reset the login and ask for it again.
                // set this parameter last because if this parameter is set to false, it'll never reach the login page, since it will be users' first time login.
                if (StateMachine.IsEnforceReset)
                {
                    wizardPage.IsForceLogout = true;
                    wizardPage.SetAccessToken(strAccessToken);
                }

                wizardPage.Focus();
                wizardPage.SetFocus();
                wizardPage.SetVisibility(Visibility.Visible);
            }
        }

        void DisableWizardControls()
        {
            wizardControls.Visibility = Visibility.Hidden;
        }

        public void EnableWizardControls()
        {
            wizardControls.Visibility = Visibility.Visible;
        }

        public void EnableWizardControlsAndAdvance()
        {
            EnableWizardControls();
            // Null sender and args are safe because btnNext_Click reads neither.
            btnNext_Click(null, null);
        }

        public void CancelWizard()
        {
            StateMachine.Cancel();
            Close();
        }

        void btnBack_Click(object sender, RoutedEventArgs args)
        {
            StateMachine.Back();

            UpdateStateMachine(null);
        }

        void btnNext_Click(object sender, RoutedEventArgs args)
        {
            StateMachine.Next();

            UpdateStateMachine(null);
        }

        void btnCancel_Click(object sender, RoutedEventArgs args)
        {

            MessageBoxResult mbr = MessageBox.Show(ResDict.StrDict["strCancelWizardPrompt"], ResDict.StrDict["strFBWizardMessageBoxTitle"], MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
            if (mbr == MessageBoxResult.Yes)
            {
                CancelWizard();
            }
            else
            {
                //
                // Cancel the close button here, since the click of X defaults to click of Cancel
                //

                args.Handled = true;
            }
        }

        void btnFinish_Click(object sender, RoutedEventArgs args)
        {
            StateMachine.Finish();
            Close();
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// This function handles logging the use out of the wizard.
        /// </summary>
        private void hyplinkLogout_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult mbr = MessageBox.Show(ResDict.StrDict["strLogoutPrompt"], ResDict.StrDict["strFBWizardMessageBoxTitle"], MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (mbr == MessageBoxResult.Yes)
            {
                // ResetAndStart(true) builds a new machine and marks it again, so this flag on the
                // old one only matters before that call.
                m_stateMachine.IsEnforceReset = true;

                //
                // We require a full reset of the wizard if user chooses to log out.
                // We also require the access token to be transferred to avoid extra login.
                //

                ResetAndStart(true);
            }
        }
    }
}
