/*
 * Uploads each image in the wizard data as a photo to the Graph profile of the token's owner, tags
 * every chosen profile in it, then hands control back to the wizard window. Activation shows the
 * progress bar, sets up a new queue, takes the access token from the wizard data and queues one
 * entry per image. Entries are sent one at a time: each one is posted from a background thread,
 * and its completion goes back to the UI thread to dequeue the next. Returned photo links and
 * error messages collect in two lists that the page exposes. When the queue is empty, the page
 * runs the callback that the window set on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Windows;
using System.Windows.Controls;

using Facebook;

using System.Threading;
using System.IO;
using System.Text;
using System.Net;
using System.Collections.Specialized;
using System.Runtime.Serialization.Json;
using System.Xml;
using System.Xml.Linq;

namespace ShareModule.Facebook
{
    /// <summary>
    /// Interaction logic for FBWizard_UploadPage.xaml
    /// </summary>
    public partial class FBWizard_UploadPage : FBWizardPage
    {
        /// <summary>
        /// Must be set through UploadData before activation, because OnPageActivated and
        /// StartUpload read it directly.
        /// </summary>
        FBWizard_WizardData m_uploadData;

        /// <summary>
        /// Set by any failed upload and never cleared here, so one failure among several still
        /// reads as an error.
        /// </summary>
        bool m_bIsError;

        /// <summary>
        /// Entries are dequeued just before they are sent, so a count of zero during an upload
        /// means that upload is the last one.
        /// </summary>
        Queue<UploadInfo> m_uploadQueue;

        StringCollection m_strError;
        StringCollection m_strUploadLink;

        public FBWizard_UploadPage()
        {
            this.InitializeComponent();

            // The queue is also created here because the first EnableProgressBar call on
            // activation reads its count before the queue is replaced.
            m_uploadQueue = new Queue<UploadInfo>();
            m_strUploadLink = new StringCollection();
            m_strError = new StringCollection();
        }

        /// <summary>
        /// Sets the Upload Data for this page
        /// </summary>
        public FBWizard_WizardData UploadData
        {
            set
            {
                m_uploadData = value;
            }
        }

        /// <summary>
        /// Returns if upload success or not
        /// </summary>
        public bool IsErrorOccurred
        {
            get
            {
                return m_bIsError;
            }
        }

        /// <summary>
        /// Return list of errors if occurred
        /// </summary>
        public StringCollection Error
        {
            get
            {
                return m_strError;
            }
        }

        /// <summary>
        /// Gives the link of the first uploaded photo, or an empty string when no upload returned a
        /// link.
        /// </summary>
        public string PageUrl
        {
            get
            {
                if (m_strUploadLink.Count >= 1)
                {
                    return m_strUploadLink[0];
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Leaves the wizard buttons visible and asks for auto-advance, so the window's callback
        /// moves to the next page once uploads end.
        /// </summary>
        public override void InitializeData()
        {
            IsFullScreenMode = false;
            IsForceLogout = false;
            IsRequireAutoAdvance = true;
            IsRequireCancel = false;
        }

        protected override void OnPageActivated()
        {
            EnableProgressBar();

            m_uploadQueue = new Queue<UploadInfo>();
            SetAccessToken(m_uploadData.FBAccessToken);

            StartUpload();
        }

        void EnableProgressBar()
        {
            if (m_uploadQueue.Count == 0)
            {
                progressBar.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// The bar stays up between uploads: with two images, the first completion still finds one
        /// queued entry and keeps the bar, and the second finds none and hides it.
        /// </summary>
        void DisableProgressBar()
        {
            try
            {
                if (m_uploadQueue.Count == 0)
                {
                    progressBar.Visibility = Visibility.Hidden;
                }
            }
            catch (System.Exception exc)
            {
                exc.ToString();
            }
        }

        void DisplayNotifications()
        {
        }

        #region Upload to FB

        void UploadComplete(object sender, FacebookApiEventArgs args)
        {
            if (args.Error != null)
            {
                m_bIsError = true;
                Exception exc = args.Error;
                m_strError.Add(exc.Message);
            }
            else
            {
                try
                {
                    // A failed cast or lookup is caught below, which leaves neither an error nor a
                    // link recorded.
                    JsonObject photoUploadResult = (JsonObject)args.GetResultData();

                    if (photoUploadResult != null)
                    {
                        string strUploadLink = (string)photoUploadResult["link"];

                        if (!string.IsNullOrEmpty(strUploadLink))
                        {
                            m_strUploadLink.Add(strUploadLink);
                        }
                    }
                }
                catch (Exception exc)
                {
                    exc.ToString();
                }
            }

            this.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                DisableProgressBar();

                CheckIfNeedUpload();
            }));
        }

        /// <summary>
        /// Uploads a photo to the target profile's photos on a background thread, tagging the given
        /// people.
        /// </summary>
        void UploadCard(string path, string description, string destinationProfile, List<string> tags)
        {
            // The four values are packed into one object because a ParameterizedThreadStart passes
            // a single argument.
            dynamic reply = new ExpandoObject();

            reply.path = path;
            reply.message = description;
            reply.target = destinationProfile;
            reply.tags = tags;

            Thread uploadThread = new Thread(new ParameterizedThreadStart(UploadThread));
            // Background threads don't keep the process alive after foreground threads end.
            uploadThread.IsBackground = true;
            EnableProgressBar();
            uploadThread.Start(reply);
        }

        /// <summary>
        /// Posts the file to the target's Graph photos endpoint with the token, the escaped caption
        /// and the people to tag in the query string; a null caption becomes empty.
        /// </summary>
        void UploadThread(object param)
        {
            try
            {
                WebClient myWebClient = new WebClient();
                dynamic reply = param;

                // The people to tag go as the Graph API's JSON list of tag_uid entries.
                List<string> tags = reply.tags;
                // For tags "1" and "2" this builds [{"tag_uid":"1"},{"tag_uid":"2"}], escapes it
                // and appends it as &tags=; an empty list adds no tags parameter.
                string strTags = tags.Count == 0 ? "" : "&tags=" + Uri.EscapeDataString("[" + string.Join(",", tags.ConvertAll(id => "{\"tag_uid\":\"" + id + "\"}")) + "]");
                byte[] responseArray = myWebClient.UploadFile("https://graph.facebook.com/" + Uri.EscapeDataString((string)reply.target) + "/photos?access_token=" + FBClient.AccessToken + "&message=" + Uri.EscapeDataString((string)(reply.message ?? "")) + strTags, "POST", (string)reply.path);
                string strReturn = System.Text.Encoding.ASCII.GetString(responseArray);

                // The answer is a Graph result like the one UploadComplete reads; its non-empty
                // "link" is kept the same way.
                XElement photoUploadResult = XElement.Load(JsonReaderWriterFactory.CreateJsonReader(responseArray, XmlDictionaryReaderQuotas.Max));
                // A missing "link" element casts to a null string, so nothing is added.
                string strUploadLink = (string)photoUploadResult.Element("link");
                if (!string.IsNullOrEmpty(strUploadLink))
                {
                    m_strUploadLink.Add(strUploadLink);
                }
            }
            catch (WebException exc)
            {
                // WebClient raises WebException for a failed request or an error status; the
                // message is kept and the queue still moves on below.
                m_bIsError = true;
                m_strError.Add(exc.Message);
            }

            // This runs after success and after a caught WebException alike, and it goes through
            // the dispatcher because the progress bar and the next EnableProgressBar call belong
            // to the UI thread.
            this.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                DisableProgressBar();

                CheckIfNeedUpload();
            }));
        }

        struct UploadInfo
        {
            public string Path;
            public string Description;
            public string TargetProfile;
            public List<string> PeopleToTag;
        };

        /// <summary>
        /// check if any card(s) to be uploaded, continue to upload
        /// </summary>
        void CheckIfNeedUpload()
        {
            // Each call sends at most one entry and the next call comes from that upload's
            // completion, so uploads run in queue order, one at a time.
            if (m_uploadQueue.Count != 0)
            {
                UploadInfo info = m_uploadQueue.Dequeue();
                UploadCard(info.Path, info.Description, info.TargetProfile, info.PeopleToTag);
            }
            else
            {
                //
                // Empty queue means no more items to be uploaded; Invoke next page
                //

                FBClient.PostCompleted -= UploadComplete;
                DisplayNotifications();
                // Runs the callback the window set; with auto-advance, the window then moves to
                // its next page.
                ExecuteCallback();
            }
        }

        void StartUpload()
        {
            // Paired with the removal when the queue empties, so each run adds this handler once.
            FBClient.PostCompleted += UploadComplete;

            // The token owner's Graph id is looked up once and used as the destination for every
            // image.
            JsonObject me = (JsonObject)FBClient.Get("me");
            string myId = (string)me["id"];

            for (int i = 0; i < m_uploadData.ListOfImagesToUpload.Count; i++)
            {
                UploadInfo info;
                info.Path = m_uploadData.ListOfImagesToUpload[i];
                // The description is fetched by the same index as the image path, so three paths
                // give entries with descriptions 0, 1 and 2, in that order.
                info.Description = m_uploadData.GetDescription(i);

                info.TargetProfile = myId;

                info.PeopleToTag = new List<string>();

                foreach (FBProfile profile in (m_uploadData.UploadTarget))
                {                    info.PeopleToTag.Add(profile.Id);
                }

                m_uploadQueue.Enqueue(info);
            }

            // With no images the queue is empty, so this goes straight to the callback.
            CheckIfNeedUpload();
        }

        #endregion

        public override bool OnNext()
        {
            return true;
        }
    }
}
