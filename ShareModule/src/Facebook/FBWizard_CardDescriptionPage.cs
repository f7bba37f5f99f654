using System;
using System.Windows.Media.Imaging;

namespace ShareModule.Facebook
{
    /// <summary>
    /// Description page for the card
    /// </summary>
    public partial class FBWizard_CardDescriptionPage : FBWizardPage
    {
        private string m_strImgPath;
        private string m_strAddonText;
        private int m_nId;

        private string UserCardDescription => txtDescription.Text;

        private string UserPrompt
        {
            set => lblPrompt.Content = value;
        }

        /// <summary>
        /// Resets the Card
        /// </summary>
        /// <param name="imgPath">The path to the image</param>
        /// <param name="prompt">The prompt of user to describe the card</param>
        /// <param name="addonText">Text that is auto-added upon upload</param>
        /// <param name="id">Id of the control</param>
        private void ResetCard(string imgPath, string prompt, string addonText, int id)
        {
            // Must run before the named controls below are touched. Every constructor goes through
            // here.
            InitializeComponent();
            m_strImgPath = imgPath;
            UserPrompt = prompt;
            m_strAddonText = addonText;
            m_nId = id;
            // new Uri throws UriFormatException for a relative path, so imgPath must be absolute.
            imgCard.Source = new BitmapImage(new Uri(m_strImgPath));
            txtDescription.Focus();
        }

        public FBWizard_CardDescriptionPage(string imgPath, string prompt)
        {
            ResetCard(imgPath, prompt, "", 0);
        }

        public FBWizard_CardDescriptionPage(string imgPath, string prompt, string addonText)
        {
            ResetCard(imgPath, prompt, addonText, 0);
        }

        public FBWizard_CardDescriptionPage(string imgPath, string prompt, int id)
        {
            ResetCard(imgPath, prompt, "", id);
        }

        public FBWizard_CardDescriptionPage(string imgPath, string prompt, string addonText, int id)
        {
            ResetCard(imgPath, prompt, addonText, id);
        }

        /// <summary>
        /// Gets the description with addon text
        /// </summary>
        public string Description
        {
            get
            {
                // Text "Hi" with addon "X" gives "Hi\n\nX". Empty text gives the addon alone, and
                // both empty give "".
                string sep = string.IsNullOrEmpty(UserCardDescription) ? "" : "\n\n";
                return UserCardDescription + sep + m_strAddonText;
            }
        }

        /// <summary>
        /// The image id
        /// </summary>
        public int PageId => m_nId;

        /// <summary>
        /// Called when validating whether to move ahead
        /// </summary>
        /// <returns>Result</returns>
        public override bool OnNext()
        {
            // An empty caption is accepted.
            return true;
        }

        /// <summary>
        /// Sets the focus once the page becomes visible
        /// </summary>
        public override void SetFocus()
        {
            txtDescription.Focus();
        }
    }

    /// <summary>
    /// GetPageIndex matches exact types, so instances of this subclass are not found as
    /// FBWizard_CardDescriptionPage.
    /// </summary>
    internal class FBWizard_InsideCardDescriptionPage : FBWizard_CardDescriptionPage
    {
        public FBWizard_InsideCardDescriptionPage(string imgPath, string prompt) : base(imgPath, prompt) { }

        public FBWizard_InsideCardDescriptionPage(string imgPath, string prompt, string addonText) : base(imgPath, prompt, addonText) { }

        public FBWizard_InsideCardDescriptionPage(string imgPath, string prompt, int id) : base(imgPath, prompt, id) { }

        public FBWizard_InsideCardDescriptionPage(string imgPath, string prompt, string addonText, int id) : base(imgPath, prompt, addonText, id) { }
    }
}
