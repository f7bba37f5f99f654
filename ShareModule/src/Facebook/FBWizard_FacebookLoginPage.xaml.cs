using System;
using Facebook;
using System.Windows;
using System.Windows.Forms;
using SHDocVw;

namespace ShareModule.Facebook
{
    /// <summary>
    /// A Wizard Page that handles the authentication procedure between the user and Facebook. The results of
    /// the authentication are accessible through the FacebookOAuthResults.
    /// </summary>
    public partial class FBWizard_FacebookLoginPage : FBWizardPage
    {
        private string m_strUsername;
        private string m_strAcessToken;
        private bool m_bLoginSuccess = false;
        private bool m_bLoggedOut = false;
        private WebBrowser_V1 Web_V1;

        public FacebookOAuthResult FacebookOAuthResult { get; private set; }

        /// <summary>
        /// Defaulted constructor for the FBWizard_FacebookLoginPage.
        /// </summary>
        public FBWizard_FacebookLoginPage()
        {
            InitializeComponent();

            // The browser can close itself from page script; routing that into the cancel callback
            // lets the wizard leave this page instead of showing an empty host.
            webBrowser.Closing += new ClosingEventHandler(browserControl_Closing);
            webBrowser.Navigating += new WebBrowserNavigatingEventHandler(webBrowser_Navigating);
            webBrowser.Navigated += new WebBrowserNavigatedEventHandler(webBrowser_Navigated);
            webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
        }

        #region Public/Internals
        /// <summary>
        /// Handles the the Closing event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments for the event.</param>
        private void browserControl_Closing(object sender, EventArgs e)
        {
            // We are about to close, execute the cancel callback.

            ExecuteCancelCallback();
        }

        /// <summary>
        /// This method initializes this wizard page with the settings it requires
        /// to function properly.
        /// </summary>
        public override void InitializeData()
        {
            // Runs from the base constructor before this class's field initialisers are visible to
            // the page's own code, so every flag it needs is set here explicitly.
            IsFullScreenMode = true;
            IsForceLogout = false;
            IsRequireAutoAdvance = true;
            IsRequireCancel = true;
            m_bLoggedOut = false;
        }

        /// <summary>
        /// This method is called when the wizard page has been activated.
        /// </summary>
        protected override void OnPageActivated()
        {
            finalPrompt.Visibility = Visibility.Hidden;
            // Authenticate the user.
            AuthenticateUser();
        }

        /// <summary>
        /// Gets the username of the user who authenticated.
        /// </summary>
        public string Username
        {
            get
            {
                return m_strUsername;
            }
        }

        /// <summary>
        /// Gets the access of the user who authenticated.
        /// </summary>
        public string AccessToken
        {
            get
            {
                return m_strAcessToken;
            }
        }
        #endregion

        #region Internals

        /// <summary>
        /// This method returns the login uri.
        /// </summary>
        /// <returns>The login uri.</returns>
        private Uri GetLoginUri()
        {
            dynamic parameters = new System.Dynamic.ExpandoObject();

            parameters.client_id = FacebookSettings.AppId;
            // The same address must be used as the logout "next" target and in the Navigated
            // checks, because arriving at it is how a finished login, denial or logout is
            // recognised.
            parameters.redirect_uri = "https://www.facebook.com/connect/login_success.html";
            // A "token" response type puts the access token in the URL fragment of the redirect,
            // which TryParseOAuthCallbackUrl reads from the navigated address.
            parameters.response_type = "token";
            parameters.display = "popup";
            parameters.scope = FacebookSettings.ExtendedPermissions;

            Uri loginUri = FBClient.GetLoginUrl(parameters);
            return loginUri;
        }

        /// <summary>
        /// This method authenticates the user.
        /// </summary>
        /// <returns>Whether or not the authentication was started.</returns>
        private bool AuthenticateUser()
        {
            Uri loginUri;
            if (IsForceLogout)
            {
                // Prefers the token kept by SetAccessToken and falls back to the one held by the
                // current client when none has been stored yet.
                string strAccessToken = m_strAccessToken ?? FBClient.AccessToken;
                loginUri = FBClient.GetLogoutUrl(new
                {
                    access_token = strAccessToken,
                    next = "https://www.facebook.com/connect/login_success.html" // From https://developers.facebook.com/docs/reference/dialogs/logout/
                });

                m_bLoginSuccess = false;
                // The progress bar is not shown on this path; the logout form handler in Navigated
                // shows it once the form is found.
                webBrowser.Navigate(loginUri);
            }
            else
            {
                loginUri = GetLoginUri();

                progressBar.Visibility = Visibility.Visible;
                m_bLoginSuccess = false;
                webBrowser.Navigate(loginUri);
            }
            return true;
        }

        /// <summary>
        /// Handles the Navigated event for the WebBrowser.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments for the event.</param>
        private void webBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            Uri navigatedUri = e.Url;

            // Check to see if the operation was canceled first.
            if (navigatedUri.AbsoluteUri.StartsWith(@"https://www.facebook.com/connect/login_success.html?error=access_denied"))
            {
                ExecuteCancelCallback();
                return;
            }

            if (IsForceLogout)
            {
                // This is when we navigate to the logout URI
                if (webBrowser.Document != null)
                {
                    HtmlElement logOutForm = webBrowser.Document.GetElementById("logout_form");
                    if (logOutForm != null)
                    {
                        browserHost.Visibility = Visibility.Hidden;
                        progressBar.Visibility = Visibility.Visible;

                        // Execute script to simply submit the form (example below was used)
                        webBrowser.Document.InvokeScript("execScript", new Object[] { "document.getElementById('logout_form').submit();", "JavaScript" });
                        m_bLoggedOut = true;

                        System.Windows.MessageBox.Show("You have been successfully logged out of Facebook.");
                        IsForceLogout = false;
                    }
                }

                if (e.Url.AbsoluteUri.StartsWith(@"https://www.facebook.com/index.php") || e.Url.AbsoluteUri.StartsWith(@"http://www.facebook.com/index.php")
                    || e.Url.AbsoluteUri.StartsWith(@"https://www.facebook.com/connect/login_success.html"))
                {
                    // This is when the Logout is completed and Facebook has sent us to their index page
                    // or to the logout's "next" address.
                    // BREAK OUT OF WEB BROWSER!  (I know, i know)
                    navigatedUri = GetLoginUri();
                    IsForceLogout = false;
                    webBrowser.Navigate(navigatedUri);
                }

                // Every navigation while IsForceLogout is set is handled here, so the logout flow
                // never reaches the OAuth parsing below.
                return;
            }
            // Finally authenticate the user
            // attempt to parse the OAuth result.
            {
                progressBar.Visibility = Visibility.Hidden;
                browserHost.Visibility = Visibility.Visible;
                FacebookOAuthResult oAuthResult;
                // Pages that are not the redirect address fail to parse and land in the else
                // branch, so ordinary login pages only clear FacebookOAuthResult.
                if (FBClient.TryParseOAuthCallbackUrl(navigatedUri, out oAuthResult))
                {
                    FacebookOAuthResult = oAuthResult;
                    DialogResult = oAuthResult.IsSuccess;

                    // Check the authentication
                    if (oAuthResult.IsSuccess)
                    {
                        // get the needed results
                        browserHost.Visibility = Visibility.Hidden;
                        finalPrompt.Visibility = Visibility.Visible;
                        m_strAcessToken = oAuthResult.AccessToken;
                        // Replaces the client with one built on the new token, so the "me" request
                        // below is made as the signed-in user.
                        SetAccessToken(AccessToken);

                        JsonObject me = (JsonObject)FBClient.Get("me");
                        // Assumes the "me" response has a "name" entry; a missing entry or a
                        // failed request throws here before the callback runs.
                        m_strUsername = (string)me["name"];
                        ExecuteCallback();
                    }
                    // A failure occurred.
                    else
                    {
                        // If the user canceled the authentication, ask if they want to try again
                        if ((oAuthResult.ErrorDescription != null) && (oAuthResult.ErrorDescription == "The user denied your request."))
                        {
                            browserHost.Visibility = Visibility.Hidden;

                            MessageBoxResult result =
                                System.Windows.MessageBox.Show(
                                    ResDict.StrDict["strCancelWizardPrompt"],
                                    ResDict.StrDict["strFBWizardMessageBoxTitle"],
                                    MessageBoxButton.YesNo);
                            if (result == MessageBoxResult.Yes)
                            {
                                // Execute the cancel callback.
                                ExecuteCancelCallback();
                            }
                            else
                            {
                                // Answering No restarts the login from the start instead of
                                // leaving the page on the failed redirect.
                                AuthenticateUser();
                            }
                        }
                    }
                }
                else
                {
                    // After a scripted logout the first unparsable page starts a fresh login, and
                    // the flag is cleared first so this happens only once.
                    if (m_bLoggedOut)
                    {
                        m_bLoggedOut = false;
                        browserHost.Visibility = Visibility.Hidden;
                        IsForceLogout = false;
                        AuthenticateUser();
                    }
                    FacebookOAuthResult = null;
                }
            }
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // When the user has logged out, we neet to look for the confirm log out and click it
            if (e.Url.ToString().StartsWith("http://m.facebook.com/?_rdr"))
            {
                webBrowser.Visible = false;
                foreach (HtmlElement htmlElement in webBrowser.Document.Links)
                {
                    if (htmlElement.InnerHtml.CompareTo("Logout") == 0)
                    {
                        // Find the link who's text is logout
                        string outerhtml = htmlElement.OuterHtml;

                        int i = outerhtml.IndexOf(@"href=""");
                        if (-1 != i)
                        {
                            // Skips the six characters of href=" so i points at the first
                            // character of the address.
                            i += 6;
                            int j = outerhtml.IndexOf(@"""", i + 1);
                            if (-1 != j && j > i)
                            {
                                string logoutlink = outerhtml.Substring(i, j - i);
                                // The link is taken from raw HTML, so encoded ampersands must be
                                // decoded before the address is used.
                                logoutlink = logoutlink.Replace("&amp;", "&");
                                // Get our host short address
                                string proto = string.Format("{0}://{1}", e.Url.Scheme, e.Url.Host);
                                // full URL is host + admin command
                                string fullurl = proto + logoutlink;
                                // Not navigate to that URl
                                webBrowser.Navigate(fullurl);
                                return;
                            }
                        }
                    }
                }
            }
            else if (e.Url.ToString().StartsWith("http://m.facebook.com"))
            {
                // Any other mobile page means the logout chain has ended, so a new login starts
                // with the forced logout cleared.
                webBrowser.Visible = false;
                IsForceLogout = false;
                AuthenticateUser();
                return;
            }
            else if (e.Url.ToString().StartsWith("https://www.facebook.com/login.php"))
            {
                webBrowser.Visible = true;
                return;
            }
            #region Incorrect Password Generated Prompt Box to Reapply Password
            //incorrect password prompt box to ask user to reapply password
            if (!m_bLoginSuccess)
            {
                //on login attempt url when password is incorrect, an error element is shown on the page
                try
                {
                    string s = e.Url.ToString();
                    if (string.IsNullOrEmpty(s)) { return; }
                    // Only a "login_attempt" page can carry the wrong-password error, so every
                    // other page leaves without touching the document.
                    if (!s.ToLower().Contains("login_attempt")) { return; }
                    HtmlDocument document = webBrowser.Document;
                    if (document != null)
                    {
                        HtmlElement errorMsgText = document.GetElementById("error");
                        if (errorMsgText != null)
                        {
                            //once the user confirms the prompt, authenticate user is called again
                            if (System.Windows.MessageBox.Show(ResDict.StrDict["strReEnterPasswordPrompt"],
                                                ResDict.StrDict["strFBWizardMessageBoxTitle"],
                                                MessageBoxButton.OK,
                                                MessageBoxImage.Asterisk) == MessageBoxResult.OK)
                                AuthenticateUser();
                        }
                    }
                }
                catch (Exception erro)
                {
                    erro.ToString();
                }

            }
            #endregion
        }

        private void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // "/r.php" is the sign-up page; its navigation is cancelled so accounts are not
            // created inside this window.
            if (e.Url.LocalPath == "/r.php")
            {
                System.Windows.MessageBox.Show("To create a new account go to www.facebook.com", "Could Not Create Account", MessageBoxButton.OK, MessageBoxImage.Hand);
                e.Cancel = true;
            }
        }
        #endregion
    }
}
