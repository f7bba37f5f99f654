/*
 * Holds the state a Facebook upload wizard carries between its steps: access token, a profile for
 * the user name, upload targets, image paths and one description per image. Descriptions sit in an
 * array indexed by image position and sized once at construction. Assigning UploadTarget rebuilds
 * the target object and switches it to friends mode, and IsSimpleUpload reads that object's mode.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace ShareModule.Facebook
{
    public class FBWizard_WizardData
    {
        private string m_strToken = null;
        private FBProfile m_userProfile = null;
        private FBWizard_UploadTarget m_uploadTarget = null;
        private StringCollection m_imgPaths = null;
        private string[] m_strDescriptions = null;

        public FBWizard_WizardData(StringCollection imagesToUpload)
        {
            m_uploadTarget = new FBWizard_UploadTarget();
            m_userProfile = new FBProfile();
            // imagesToUpload must not be null, because its Count is read on the next line.
            m_imgPaths = imagesToUpload;
            m_strDescriptions = new string[m_imgPaths.Count];
        }


        #region Properties

        public string Username
        {
            get
            {
                // Recreates the profile when it is null, so reading or setting the name never
                // dereferences null.
                if (m_userProfile == null)
                {
                    m_userProfile = new FBProfile();
                }
                return m_userProfile.Name;
            }
            set
            {
                if (m_userProfile == null)
                {
                    m_userProfile = new FBProfile();
                }
                m_userProfile.Name = value;
            }
        }


        public bool IsSimpleUpload
        {
            get
            {
                return m_uploadTarget.IsTargetUserWall;
            }
        }

        public string FBAccessToken
        {
            get
            {
                return m_strToken;
            }
            set
            {
                m_strToken = value;
            }
        }

        public List<FBProfile> UploadTarget
        {
            get
            {
                return m_uploadTarget.UploadTarget;
            }
            set
            {
                // Replaces the targets rather than adding to them, so earlier ones are discarded.
                m_uploadTarget = new FBWizard_UploadTarget();
                foreach (FBProfile profile in value)
                {
                    m_uploadTarget.AddUploadTarget(profile);
                }
                m_uploadTarget.SetUploadModeToFriends();
            }
        }

        public StringCollection ListOfImagesToUpload
        {
            get
            {
                return m_imgPaths;
            }
        }

        public int ImageCount
        {
            get
            {
                return m_imgPaths.Count;
            }
        }


        #endregion

        public List<FBProfile> GetUploadTargets()
        {
            return m_uploadTarget.UploadTarget;
        }

        #region Description methods

        /// <summary>
        /// Returns the live array, so a caller's edits change the stored descriptions.
        /// </summary>
        public string[] GetDescriptions()
        {
            return m_strDescriptions;
        }

        public string GetDescription(int imageID)
        {
            // With three images, index 3 returns "" rather than throwing.
            if (imageID < 0 || imageID >= m_strDescriptions.Length)
            {
                return "";
            }

            return m_strDescriptions[imageID];
        }

        public void RecordDescription(int imageID, string imageDescription)
        {
            // Written entries are never null; entries never written stay null.
            if (string.IsNullOrEmpty(imageDescription))
            {
                imageDescription = "";
            }

            // An out-of-range index is dropped without error.
            if (imageID < 0 || imageID >= m_strDescriptions.Length)
            {
                return;
            }

            m_strDescriptions[imageID] = imageDescription;
        }

        public bool ValidateDescriptions()
        {
            // False only if the image collection's count changed after construction, since the
            // array length is fixed.
            return (m_strDescriptions.Length == m_imgPaths.Count);
        }
    }

    #endregion
}
