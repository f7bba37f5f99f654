/*
 * Shows the last page of the Facebook wizard. On activation it shows either the success message or
 * the failure message, depending on IsSuccess, which the caller sets beforehand. A hyperlink's
 * visibility is computed from Uri. Setting Uri stores an empty string as null and raises
 * PropertyChanged for IsHyperlinkEnabled, so bindings read the computed value again. Clicking the
 * link hands Uri to Process.Start and falls back to the Facebook home page when no Uri was set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Specialized;
using System.Diagnostics;

namespace ShareModule.Facebook
{
    public partial class FBWizard_ResultsPage : FBWizardPage
    {
        /// <summary>
        /// Error text supplied by the caller; the getter is protected, so outside code can only
        /// write it.
        /// </summary>
        private StringCollection m_strErrorMessages = null;
        /// <summary>
        /// Read only in OnPageActivated, so it must be set before the page is activated; left
        /// false, the page shows the failure message.
        /// </summary>
        private bool m_bIsSuccess = false;
        private string m_strUri = null;

        #region PropertyChanged Event
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The null check skips raising the event when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        
        #endregion

        public FBWizard_ResultsPage()
        {
            InitializeComponent();
        }

        #region Binding Properties

        public StringCollection ErrorMessages
        {
            protected get { return m_strErrorMessages; }
            set { m_strErrorMessages = value; }
        }

        public bool IsSuccess
        {
            get { return m_bIsSuccess; }
            set { m_bIsSuccess = value; }
        }

        /// <summary>
        /// It has no setter and no field, so bindings see a change only through the notification
        /// raised by Uri's setter.
        /// </summary>
        protected Visibility IsHyperlinkEnabled
        {
            get 
            { 
                if (string.IsNullOrEmpty(Uri))
                {                    
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }        
        }

        public string Uri
        {
            protected get { return m_strUri; }
            set 
            {
                string uri = value;

                // Storing "" as null makes an empty value and a missing value behave the same
                // everywhere Uri is read.
                if (string.IsNullOrEmpty(uri))
                {
                    m_strUri = null;
                }
                else
                {
                    m_strUri = uri;
                }

                // Needed because IsHyperlinkEnabled is derived from Uri; without it the link's
                // visibility would not refresh.
                OnPropertyChanged("IsHyperlinkEnabled"); 
            }
        }
        #endregion

        #region FBWizardPage methods

        /// <summary>
        /// Chooses which of the two messages is visible; the other is collapsed, so exactly one
        /// shows.
        /// </summary>
        protected override void OnPageActivated()
        {
            if (m_bIsSuccess == true)
            {
                ShowSuccessMessage();
            }
            else
            {
                ShowFailureMessage();
            }            
        }

        #endregion

        #region Private methods
        private void ShowSuccessMessage()
        {
            msgFailed.Visibility = Visibility.Collapsed;
            msgSuccess.Visibility = Visibility.Visible;
        }

        private void ShowFailureMessage()
        {
            msgFailed.Visibility = Visibility.Visible;
            msgSuccess.Visibility = Visibility.Collapsed;
        }

        #endregion

        #region Event Handlers

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(Uri))
            {
               // Assigning through the property also raises the IsHyperlinkEnabled notification.
               Uri = "https://www.facebook.com/";
            }

            // Process.Start passes the URL string to the shell, which opens it in the default
            // handler.
            Process.Start(Uri);
        }

        #endregion

    }
}
