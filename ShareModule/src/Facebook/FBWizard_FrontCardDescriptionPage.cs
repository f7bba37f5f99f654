/*
 * Front-of-card variant of the card description page. Each constructor passes its arguments
 * straight to the matching base constructor, so the prompt, addon text, id and returned
 * description all behave as in FBWizard_CardDescriptionPage.
 */
namespace ShareModule.Facebook
{
    /// <summary>
    /// Represents the Front card description page
    /// </summary>
    internal class FBWizard_FrontCardDescriptionPage : FBWizard_CardDescriptionPage
    {
        public FBWizard_FrontCardDescriptionPage(string imgPath, string prompt) : base(imgPath, prompt) { }

        public FBWizard_FrontCardDescriptionPage(string imgPath, string prompt, string addonText) : base(imgPath, prompt, addonText) { }

        public FBWizard_FrontCardDescriptionPage(string imgPath, string prompt, int id) : base(imgPath, prompt, id) { }

        public FBWizard_FrontCardDescriptionPage(string imgPath, string prompt, string addonText, int id) : base(imgPath, prompt, addonText, id) { }
    }
}
