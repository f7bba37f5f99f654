/*
 * Copies a given video into the user's Personal folder under a numbered name, offers to open that
 * folder, launches the upload page in the default browser and closes the window. The number comes
 * from a small XML file in the app data folder: GetFileIndex reads it and SetFileIndex rewrites it
 * on every run. A separate path, postOnFacebook, either points the embedded browser at an OAuth
 * authorization URL when no access token is held, or calls createVideoRequest. That method builds
 * the REST parameters, signs them with an MD5 hash of the parameters plus the app secret, and
 * posts them with the file bytes as multipart form data.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows;
using System.Xml;
using System.Security.Cryptography;
using FacebookStyledMessageBox = ShareModule.StyledMessageBox;

namespace AlreVio.Share
{

    public partial class FacebookUploadWindow : Window
    {
        private string m_strFacebookAppID = "YOUR_FACEBOOK_APP_ID";
        private string m_strFacebookAPIKey = "YOUR_FACEBOOK_API_KEY";
        private string m_strFacebookAppSecret = "YOUR_FACEBOOK_APP_SECRET";

        private string m_strDataToShare;
        private string m_strAccessToken;
        private string m_strCredentialsFile;

        /// <summary>
        /// The parameterless constructor only starts with empty share data and an empty token and
        /// shows the upload page inside the embedded browser.
        /// </summary>
        public FacebookUploadWindow()
        {
            InitializeComponent();

            m_strDataToShare = "";
            m_strAccessToken = "";

            browserLogin.Navigate("http://www.facebook.com/video/?upload");
        }
        
        /// <summary>
        /// The index is read and bumped before the copy, so a failed copy still uses up a number.
        /// </summary>
        public FacebookUploadWindow(string file)
        {    
            if (!File.Exists(file))
            {
                Close();
                return;

            }            
            // The facebook video site requires the file to be in the 'My Documents' directory
            // To allow the user to easily upload the file we put it in that directory
            // and inform the user it is there.


            m_strCredentialsFile = Telranix.PrintArtist.InterOp.ConfigReader.GetAppDataFileName("fileindex.xml");


            // An empty strIndex means no number, and the file keeps the plain name E-card.avi.
            string strIndex = "";
            int intIndex;

            // Get the number of cards the user has created
            // We need this to give the video file a unqiue name
            // otherwise Facebook will combine them
            try
            {
                // Get last index and increment      
                strIndex = GetFileIndex();                    
                // Example: with no index file, GetFileIndex returns null, 0 is stored and the name
                // stays E-card.avi. The next run reads 0, stores 1 and names the file E-card
                // 1.avi. A stored 4 gives 5 and E-card 5.avi.
                if (strIndex != null && strIndex != "")
                {
                    intIndex = Int32.Parse(strIndex);
                    intIndex++;
                    strIndex = intIndex.ToString();
                    SetFileIndex(intIndex);
                }
                else
                {
                    SetFileIndex(0);  
                }
            }
            catch (Exception ex)
            {
                // If parsing or writing fails, the file falls back to the unnumbered name.
                ex.ToString();
                strIndex = "";
            }

            string fileName = "E-card.avi";
            
            if (strIndex != null && strIndex != "")
                fileName = "E-card " + strIndex + ".avi";

            // Facebook requires files to be in the 'My Documents' directory
            string destFile = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), fileName);

            // The overwrite flag is true, so an earlier copy with the same name is replaced.
            File.Copy(file, destFile, true);

            if (!(File.Exists(destFile)))
            {
                Close();
                return;
            }


            string str1 = App.StrDict["strYourbrowsernowlaunchFacebookVideoUploadpage"] + " " + fileName + ".";
            string str2 = App.StrDict["strFacebook"];

            // Only a Yes answer opens the folder in Explorer. The upload page is opened either
            // way.
            if (FacebookStyledMessageBox.Show(str1 , str2) == MessageBoxResult.Yes)
            {
                Process.Start(Path.GetDirectoryName(destFile));
                    
            }

            Process.Start("http://www.facebook.com/video/?upload");
          
            Close();
        }

        /// <summary>
        /// Returns null when the file is missing, when it does not hold exactly one
        /// FacebookFileIndex element, or when that element has no index child. In that last case
        /// the null indexer result throws inside the try.
        /// </summary>
        private string GetFileIndex()
        {
            string value = null;
            if (File.Exists(m_strCredentialsFile))
            {
                XmlDocument xmlDoc;
                xmlDoc = new XmlDocument();
                // With a null resolver, Load does not fetch external DTDs or entities named in the
                // file.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(m_strCredentialsFile);

                XmlNodeList list = xmlDoc.GetElementsByTagName("FacebookFileIndex");

                if (list.Count != 1)
                    return null;

                XmlNode fileIndex = list[0];

                try
                {
                    value = fileIndex["index"].InnerText;
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    value = null;
                }

            }
            return value;
        }

        private void SetFileIndex(int value)
        {
            // Rewrites the whole file in UTF-16, as a single FacebookFileIndex root with one index
            // child, which is the shape GetFileIndex expects.
            XmlTextWriter writer = new XmlTextWriter(m_strCredentialsFile,Encoding.Unicode);
            writer.WriteStartDocument();
            writer.WriteStartElement("FacebookFileIndex");
            writer.WriteElementString("index", value.ToString());
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();
        }
        private void loginToFacebook()
        {
            browserLogin.Navigate( getAuthorizationURL() );
        }

        /// <summary>
        /// Asks for the video, photo and stream-publishing scopes in a popup, with user_agent type
        /// and the login_success redirect. getExentedPermissionsURL builds the identical string.
        /// </summary>
        private string getAuthorizationURL()
        {
            string url = "https://graph.facebook.com/oauth/authorize?"
            + "client_id=" + m_strFacebookAppID
            + "&redirect_uri=http://www.facebook.com/connect/login_success.html"
            + "&type=user_agent"
            + "&display=popup"
            + "&scope=user_videos,user_photos,publish_stream";
            return url;
        }

        private string getExentedPermissionsURL()
        {
            string url = "https://graph.facebook.com/oauth/authorize?"
            + "client_id=" + m_strFacebookAppID
            + "&redirect_uri=http://www.facebook.com/connect/login_success.html"
            + "&type=user_agent"
            + "&display=popup"
            + "&scope=user_videos,user_photos,publish_stream";
            return url;
        }


        private void browserLogin_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Always returns false. With no token it only stores the data and starts the login. With a
        /// token it closes the window first and then sends the upload request.
        /// </summary>
        private bool postOnFacebook(string data)
        {

            m_strDataToShare = data;
            if (String.IsNullOrEmpty(m_strAccessToken))
            {
                loginToFacebook();
            }
            else
            {
                Dictionary<string, string> dctUrlParameters = new Dictionary<string, string>();
                dctUrlParameters["message"] = data;
                Close();
                createVideoRequest();
            }
            return false;
        }

        private void createVideoRequest()
        {

            Dictionary<string, object> video = new Dictionary<string, object>();

            string url = "http://api-video.facebook.com/restserver.php";

            string timestamp, sig, api_key;
            string access_data;
            string session_key;

            // The token must contain at least one '|', because element 1 is taken as the session
            // key. Otherwise indexing throws.
            string[] tokens = m_strAccessToken.Split(new char[] { '|' });

            string method = "video.upload";
            api_key = m_strFacebookAPIKey;
            session_key = tokens[1];
            // Seconds since 1970 from the local clock, possibly with fractional digits. The same
            // string also serves as call_id.
            timestamp = GetUnixTimestamp().ToString();
            access_data = "";

            string version = "1.0";
            string file_location = @"c:\file.avi";
            string title = "ecard";

            video["api_key"] = api_key;
            video["call_id"] = timestamp;
            video["method"]=method;
            video["session_key"] = session_key;
            video["title"] = title;
            video["v"] = version;


            // The signature input is each key followed by its value, in the dictionary's
            // enumeration order, with the secret appended. The string cast holds because only
            // string values have been added at this point.
            foreach (KeyValuePair<string, object> param in video)
            {
                access_data += param.Key;
                access_data += (string)param.Value;
            }

            access_data += m_strFacebookAppSecret;

            sig = GetMD5Hash(access_data);

            // sig is added after hashing, so it is not part of its own input. The file bytes,
            // added later, are not signed either.
            video["sig"] = sig;

            if (!File.Exists(file_location))
                return;

            using (FileStream sr = new FileStream(file_location, FileMode.Open, FileAccess.Read))
            {
                // The whole file is loaded into memory with a single Read call.
                byte[] image_file = new byte[sr.Length];
                sr.Read(image_file, 0, image_file.Length);
                sr.Close();
                // The file bytes go in under an empty key, separate from the named text fields.
                video[""] = image_file;
                WebHelpers.MultipartFormDataPost(url, "ZENMEZO2011", video);
            }
        }

        /// <summary>
        /// The value is based on DateTime.Now, so it follows the machine's local time.
        /// </summary>
        public double GetUnixTimestamp()
        {
            DateTime d1 = new DateTime(1970, 1, 1);
            DateTime d2 = DateTime.Now;
            TimeSpan ts = d2 - d1;
            return ts.TotalSeconds;
        }

        /// <summary>
        /// Returns 32 lowercase hex characters, two for each of the 16 hash bytes.
        /// </summary>
        private string GetMD5Hash(string input)
        {
            MD5 md5Hasher = new MD5CryptoServiceProvider();

            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hasher.ComputeHash(Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            foreach (byte t in data)
            {
                sBuilder.Append(t.ToString("x2").ToLower());
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }

        
    }
}
