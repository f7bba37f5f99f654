using System.Collections.Generic;

namespace ShareModule.Facebook
{
    /// <summary>
    /// Represents the review wizard page
    /// </summary>
    public partial class FBWizard_ReviewPage : FBWizardPage
    {
        public FBWizard_ReviewPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets called when asking whether to move ahead
        /// </summary>
        /// <returns>Resutl</returns>
        public override bool OnNext()
        {
            return true; // Review Page can always move forwards, as long as it is set.
        }

        /// <summary>
        /// Fills the review page with the images, their captions and the people to tag
        /// </summary>
        /// <param name="imageUris">The images to upload</param>
        /// <param name="imageDescriptions">The captions of the images</param>
        /// <param name="uploadTo">The people to tag with the photo</param>
        public void InitCardWithData(List<string> imageUris, List<string> imageDescriptions, List<FBProfile> uploadTo)
        {
            // Clearing first keeps items from doubling when review is reached again after going
            // back.
            lstReviewPane.Items.Clear();

            // fill in images and captions
            for (int i = 0; i < imageUris.Count; i++)
            {
                string image = imageUris[i];
                string strDescription = "";
                // Missing captions show as empty text, and extra descriptions are ignored.
                if (i < imageDescriptions.Count)
                {
                    strDescription = imageDescriptions[i];
                }
                lstReviewPane.Items.Add(new PageInfo(strDescription, image));
            }

            // update people to tag
            string txtUploadTargetsStr = "";
            // uploadTo must not be null, or foreach throws NullReferenceException.
            foreach (FBProfile profile in uploadTo)
            {
                txtUploadTargetsStr += profile.Name + ", ";
            }

            // Each profile appends ", ", so a length over 2 means a name was added. "A, B, "
            // becomes "A, B". A single empty name gives exactly ", " and is treated as no one to
            // tag.
            if (txtUploadTargetsStr.Length > 2)
            {
                txtUploadTargetsStr = txtUploadTargetsStr.Substring(0, txtUploadTargetsStr.Length - ", ".Length);
            }
            else
            {
                txtUploadTargetsStr = ResDict.StrDict["strNoOneToTag"];
            }
            txtUploadTargets.Text = txtUploadTargetsStr;
        }
    }
}
