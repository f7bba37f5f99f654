using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Diagnostics;
using System.Xml;
using Telranix.PrintArtist.InterOp;
using System.Web;
using System.Windows.Threading;
using System.IO;

namespace AlreVio.Feature.Share
{
    /// <summary>
    /// Interaction logic for CredentialsWindow.
    /// </summary>
    public partial class CredentialsWindow : Window
    {
        /// <summary>
        /// Path of the store file, set in InitializeCredentialsWindow; Submit uses it to rewrite or
        /// delete the file.
        /// </summary>
        private string m_strCredentialsFile;
       
        private string m_strUsername;
        private string m_strPassword;
        private string m_strService;
        private string m_strRegisterURI;

        /// <summary>
        /// True only after Cancel or Submit. Closing from the title bar leaves it false, which is
        /// what IsProperClose reports.
        /// </summary>
        private bool m_blnProperShutdown;
        private bool m_blnCancelClicked;
        /// <summary>
        /// Follows the check box through its Checked/Unchecked handlers. Setting IsChecked from
        /// code raises them too, so loaded credentials turn remembering on.
        /// </summary>
        private bool m_blnRemember;

        public string Password
        {
            get { return m_strPassword; }
        }

        public string Username
        {
            get { return m_strUsername; }
        }

        public bool IsCancel
        {
            get { return m_blnCancelClicked; }
        }

        public bool IsProperClose
        {
            get { return m_blnProperShutdown; }
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        public CredentialsWindow()
        {
            InitializeComponent();
            m_blnCancelClicked = false;
            m_blnRemember = false;
            m_blnProperShutdown = false;
        }        

        /// <summary>
        /// Sets up the UI.
        /// </summary>
        /// <param name="service">Requesting service</param>
        protected void InitializeCredentialsWindow(string service)
        {
            m_strService = service;

            // Submit stays off until stored credentials load or both fields pass the length check
            // in the change handlers.
            btnSubmit.IsEnabled = false;

            // look to see if there's already a list of remembered credentials on this machine   
            m_strCredentialsFile = ConfigReader.GetAppDataFileName("ShareStore.xml");
            if (File.Exists(m_strCredentialsFile))
            {
                // open the document
                XmlDocument doc = new XmlDocument();
                // With no resolver, loading the store never fetches external DTDs or entities.
                doc.XmlResolver = null;
                try { doc.Load(m_strCredentialsFile); }
                catch (XmlException) { return; } // unreadable store, leave the fields blank

                // get the requested node
                XmlNodeList root = doc.GetElementsByTagName(m_strService);
                // Submit writes the file with a single service element as its root. A store saved
                // for another service therefore has no match here, and the fields stay blank.
                if (root.Count != 1) return;

                // retrieve its contents
                XmlNode serviceNode = root[0];
                try
                {
                    // decrypt and display the values
                    txtUsername.Text = Encryption.Decrypt(serviceNode["username"].InnerText);
                    txtPassword.Password = Encryption.Decrypt(serviceNode["password"].InnerText);
                    // Forced on after both assignments. The change handlers would leave it off for
                    // stored values only one character long.
                    btnSubmit.IsEnabled = true;
                    chkRemember.IsChecked = true;

                }
                catch (Exception ex)
                {
                    // credential values are bad, disregard
                    ex.ToString();
                    // A missing username or password element and a failed decrypt both end up
                    // here.
                    txtUsername.Text = "";
                    txtPassword.Password = "";
                    btnSubmit.IsEnabled = false;
                    // Left checked, so a later Submit overwrites the unreadable store.
                    chkRemember.IsChecked = true;

                }
            }

        }

        /// <summary>
        /// Sets the prompt for the UI.
        /// </summary>
        /// <param name="prompt">Text</param>
        protected void SetPromptText (string prompt)
        {
            lblSignInPrompt.Content = prompt;
        }

        /// <summary>
        /// Sets the register button text.
        /// </summary>
        /// <param name="prompt">Text</param>
        protected void SetRegisterButtonText (string prompt)
        {
            btnRegister.Content = prompt;
        }

        /// <summary>
        /// Sets the registration URI
        /// </summary>
        /// <param name="uri"></param>
        protected void SetRegistrationURI (string uri)
        {
            m_strRegisterURI = uri;
        }

        /// <summary>
        /// Launches browser with the registration URI.
        /// </summary>
        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(m_strRegisterURI);
        }
        
        /// <summary>
        /// Cancel the dialog.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult is not set, so ShowDialog returns false. IsCancel tells this path apart
            // from a title-bar close.
            m_blnCancelClicked = true;
            m_blnProperShutdown = true;
            Close();
        }

        /// <summary>
        /// Submits the credentials.
        /// </summary>
        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            m_strUsername = txtUsername.Text;
            m_strPassword = txtPassword.Password;
            m_blnCancelClicked = false;

            this.Cursor = Cursors.Wait;

            // The whole file is replaced, so any entry saved for another service is lost.
            if (m_blnRemember)
            {
                Console.Write(m_strCredentialsFile);
                if (File.Exists(m_strCredentialsFile))
                {
                    try { File.Delete(m_strCredentialsFile); }
                    catch { } // its not that important if this doesnt work, most antiviruses are causing this to fail anyway
                }

                // XmlTextWriter creates or truncates the file, so an ignored delete failure above
                // still leaves only the new content. Encoding.Unicode writes UTF-16.
                XmlTextWriter xml = new XmlTextWriter(m_strCredentialsFile, Encoding.Unicode);
                xml.WriteStartDocument();
                xml.WriteStartElement(m_strService);

                xml.WriteElementString("username", Encryption.Encrypt(txtUsername.Text));
                xml.WriteElementString("password", Encryption.Encrypt(txtPassword.Password));
                xml.WriteEndElement();

                xml.WriteEndDocument();
                xml.Close();

            }
            else if (File.Exists(m_strCredentialsFile))
            {
                // With remembering off, Submit removes any stored credentials.
                try { File.Delete(m_strCredentialsFile); }
                catch { } // its not that important if this doesnt work, most antiviruses are causing this to fail anyway
            }

            m_blnProperShutdown = true;
            this.DialogResult = true;
            Close();
        }

        /// <summary>
        /// Enables the Submit button if both username & password have a length greater than 1.
        /// </summary>
        private void txtUsername_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Both lengths must exceed 1, so a one-character username or password never enables
            // Submit.
            if (txtPassword.Password.Length > 1 && txtUsername.Text.Length > 1)
                btnSubmit.IsEnabled = true;
            else
                btnSubmit.IsEnabled = false;
        }

        /// <summary>
        /// Enables the Submit button if both username & password have a length greater than 1.
        /// </summary>
        private void txtPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (txtPassword.Password.Length > 1 && txtUsername.Text.Length > 1)
                btnSubmit.IsEnabled = true;
            else
                btnSubmit.IsEnabled = false;
        }

        /// <summary>
        /// Remember credentials.
        /// </summary>
        private void chkRemember_Checked(object sender, RoutedEventArgs e)
        {
            m_blnRemember = true;
        }

        /// <summary>
        /// Don't remember credentials
        /// </summary>
        private void chkRemember_Unchecked(object sender, RoutedEventArgs e)
        {
            m_blnRemember = false;
        }

    }
}
