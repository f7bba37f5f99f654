/*
 * Specializes the shared credentials dialog for YouTube: the constructor passes localized strings
 * for the service name (also the XML element the stored credentials go under), the register button
 * text and the prompt, plus the account-creation address.
 */
using System.Windows;
using System.Windows.Controls;
using Telranix.PrintArtist.InterOp;
using System.Web;

namespace AlreVio.Feature.Share
{
    /// <summary>
    /// Credentials window for YouTube.
    /// </summary>
    class YouTubeCredentialsWindow : CredentialsWindow
    {
        public YouTubeCredentialsWindow()
        {
            InitializeCredentialsWindow(App.StrDict["strShareYouTube"]);
            SetRegisterButtonText(App.StrDict["strShareSignUp"]);
            SetRegistrationURI("http://www.youtube.com/create_account");
            SetPromptText(App.StrDict["strShareSignInYouTube"]);
        }        
    }
}
