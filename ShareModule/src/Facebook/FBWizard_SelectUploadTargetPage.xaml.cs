/*
 * Lets the user post either to their own wall or to the walls of chosen friends, and hands the
 * result to the wizard through SelectedProfiles. The radio-button handlers set m_uploadTarget.
 * Choosing friends enables the list and requests it only when the list is still empty. Selecting a
 * list item shows that profile's picture and name, using a Graph picture URL that carries
 * FBClient's access token. SelectedProfiles asks FBClient for "me" when posting to the user's own
 * wall, and otherwise collects the checked list items.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ShareModule.Facebook
{
    public partial class FBWizard_SelectUploadTargetPage : FBWizardPage
    {
        /// <summary>
        /// Underfined makes OnNext refuse to advance and makes SelectedProfiles return an empty
        /// list.
        /// </summary>
        private enum UploadTarget { PersonalWall, FriendsWall, Underfined }
        private UploadTarget m_uploadTarget = UploadTarget.FriendsWall;

        public FBWizard_SelectUploadTargetPage()
        {
            InitializeComponent();
            m_uploadTarget = UploadTarget.FriendsWall;
            // Prompt shown until a friend is selected; DisplayPhotoForSelectedProfile then
            // replaces it with the profile name.
            lblSelectedName.Text = ResDict.StrDict["strSelectNameToDisplayPicture"];
        }

        #region Event Handlers

        private void rbtn_PersonalWall_Checked(object sender, RoutedEventArgs e)
        {
            m_uploadTarget = UploadTarget.PersonalWall;
            // Checked items keep their IsSelected state but are ignored, because SelectedProfiles
            // reads the list only for FriendsWall.
            lstFriends.IsEnabled = false;
        }

        private void rbtn_OtherWall_Checked(object sender, RoutedEventArgs e)
        {
            m_uploadTarget = UploadTarget.FriendsWall;
            progressBar.Visibility = Visibility.Visible;

            // Requesting only when the list is empty means switching back and forth between the
            // radio buttons does not repeat the request.
            if (lstFriends.Items.Count == 0)
            {
                PopulateFriendsList();
            }

            progressBar.Visibility = Visibility.Collapsed;
            lstFriends.IsEnabled = true;
        }

        #endregion

        #region Private methods
        /// <summary>
        /// This method requests the list of friends from Facebook.
        /// </summary>
        private void PopulateFriendsList()
        {
            // Any exception from building the URL, sending the request or reading the reply is
            // caught here, so it never reaches the handler or page that called this method.
            try
            {
                string strFriendsUrl = "https://graph.facebook.com/me/friends?access_token=" + FBClient.AccessToken;
                Uri uriFriends = new Uri(strFriendsUrl);
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(uriFriends);
                request.Method = "GET";

                // Send Request
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                System.IO.Stream dataStream = response.GetResponseStream();
                System.IO.StreamReader reader = new System.IO.StreamReader(dataStream);
                reader.ReadToEnd();
            }
            catch (Exception)
            {
            }
        }

        private string GetProfilePictureUrl(FBProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(profile.Id))
            {
                return null;
            }

            string strPictureUrl = string.Format("https://graph.facebook.com/{0}/picture?type=normal&access_token={1}",
                                                profile.Id, FBClient.AccessToken);
            return strPictureUrl;
        }

        private void DisplayPhotoForSelectedProfile()
        {
            FBProfile profile = lstFriends.SelectedItem as FBProfile;

            // An empty selection leaves the previous picture and name on screen.
            if (profile == null)
            {
                return;
            }

            // The profile must have a non-empty Id, because a null URL passed to new Uri throws.
            this.imgProfilePicture.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(GetProfilePictureUrl(profile)));
            this.lblSelectedName.Text = profile.Name;
        }
        #endregion

        private void lstFriends_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DisplayPhotoForSelectedProfile();
        }

        private void btnSelectAll_Click(object sender, RoutedEventArgs e)
        {
            // Marks every item in the list, whether or not the list is enabled.
            foreach (FBProfile profile in lstFriends.Items)
            {
                profile.IsSelected = true;
            }
        }

        /// <summary>
        /// Returns true for an empty list as well as for a list with no checked item.
        /// </summary>
        private bool NoFriendsSelected()
        {
            foreach (FBProfile profile in lstFriends.Items)
            {
                if (profile.IsSelected == true)
                {
                    return false;
                }
            }
            return true;
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            foreach (FBProfile profile in lstFriends.Items)
            {
                profile.IsSelected = false;
            }
        }

        public List<FBProfile> SelectedProfiles
        {
            get
            {
                List<FBProfile> profiles = new List<FBProfile>();

                if (m_uploadTarget == UploadTarget.PersonalWall)
                {
                    // Each read of this property makes a fresh "me" request. If name or id is
                    // missing, the property returns an empty list instead of a partial profile.
                    global::Facebook.JsonObject fbMeObject = (global::Facebook.JsonObject)FBClient.Get("me");
                    string strName = (string)fbMeObject["name"];
                    string strId = (string)fbMeObject["id"];

                    if (string.IsNullOrEmpty(strName) || string.IsNullOrEmpty(strId))
                    {
                        return profiles;
                    }

                    profiles.Add(new FBProfile(strName, strId));
                }
                else if (m_uploadTarget == UploadTarget.FriendsWall)
                {
                    // Keeps list order and includes only items whose IsSelected is true.
                    foreach (FBProfile profile in lstFriends.Items)
                    {
                        if (profile.IsSelected)
                        {
                            profiles.Add(profile);
                        }
                    }
                }
                else if (m_uploadTarget == UploadTarget.Underfined)
                {
                    return profiles;
                }
                else
                {
                    // Reached only for a value outside the three declared targets.
                    throw new Exception("Unknown upload target! " );
                }

                return profiles;
            }
        }        

        /// <summary>
        /// Returning false keeps the wizard on this page after the message is shown.
        /// </summary>
        public override bool OnNext()
        {
            if (m_uploadTarget == UploadTarget.Underfined)
            {
                MessageBox.Show("Please select how you would like to post your card", FBWizardPage.DialogTitle, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            return true;
        }

        #region FBWizardPage Override
        /// <summary>
        /// Uses the same request-once rule as rbtn_OtherWall_Checked, and enables the list
        /// whichever radio button is checked.
        /// </summary>
        protected override void OnPageActivated()
        {
            progressBar.Visibility = Visibility.Visible;
            if (lstFriends.Items.Count == 0)
            {
                PopulateFriendsList();
            }

            progressBar.Visibility = Visibility.Collapsed;
            lstFriends.IsEnabled = true;
        }
        #endregion

    }
}
