using System.Windows.Controls;
using System.Windows;
using Facebook;
using System;

namespace ShareModule.Facebook
{
    public class FBWizardPage : UserControl
    {
        protected enum PageMode
        {
            Fullscreen,
            Normal,
        };

        // Members
        private PageMode m_PageMode;
        private bool m_bRequireAutoAdvance;
        private bool m_bCanInvokeCancel;

        private Action m_callbackAction;
        private Action m_cancelCallbackAction;

        public string m_strAccessToken;
        private FacebookClient m_fbClient;

        protected FacebookClient FBClient
        {
            get
            {
                // Created on first use without a token; SetAccessToken later replaces it with a
                // client that carries one.
                if (m_fbClient == null)
                {
                    m_fbClient = new FacebookClient();
                }
                return m_fbClient;
            }
        }

        protected virtual void ExecuteCallback()
        {
            // Call into the callback function.
            if (m_callbackAction != null)
            {
                try
                {
                    // The callback is cleared only after it returns without throwing, so a failed
                    // callback stays set and may run again on the next call.
                    m_callbackAction();
                    m_callbackAction = null;
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        protected virtual void ExecuteCancelCallback()
        {
            // Call into the callback function.
            if (m_cancelCallbackAction != null)
            {
                try
                {
                    // Same rule as the normal callback: cleared only on success, so repeated
                    // cancel signals run the action once once it has succeeded.
                    m_cancelCallbackAction();
                    m_cancelCallbackAction = null;
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        protected virtual void OnPageActivated()
        {
        }

        protected virtual void OnPageDeactivated()
        {
        }

        // Constructors
        public FBWizardPage()
        {
            // A virtual call from the base constructor; overrides run before the derived
            // constructor body, so they must not use controls created by InitializeComponent.
            InitializeData();
        }

        // Properties
        public bool? DialogResult { get; protected set; }

        public bool IsFullScreenMode
        {
            get
            {
                return (m_PageMode == PageMode.Fullscreen);
            }
            protected set
            {
                if (value == true)
                {
                    m_PageMode = PageMode.Fullscreen;
                }
                else
                {
                    m_PageMode = PageMode.Normal;
                }
            }
        }

        public bool IsRequireAutoAdvance
        {
            get
            {
                return m_bRequireAutoAdvance;
            }
            protected set
            {
                m_bRequireAutoAdvance = value;
            }
        }

        public bool IsRequireCancel
        {
            get
            {
                return m_bCanInvokeCancel;
            }
            protected set
            {
                m_bCanInvokeCancel = value;
            }
        }

        public static String DialogTitle
        {
            get
            {
                return ResDict.StrDict["strFBWizardMessageBoxTitle"];
            }
        }

        public bool IsForceLogout { get; set; }

        // Methods
        public virtual void InitializeData()
        {
            m_PageMode = PageMode.Normal;
        }

        public void SetAccessToken(string accessToken)
        {
            m_strAccessToken = accessToken;
            // A new client is built so later requests through FBClient carry this token.
            m_fbClient = new FacebookClient(m_strAccessToken);
        }

        public void SetVisibility(Visibility visibility)
        {
            // Set my visibility
            Visibility = visibility;

            // Check my new visibility
            if (Visibility == Visibility.Visible)
            {
                OnPageActivated();
            }
            else
            {
                OnPageDeactivated();
            }
        }

        /// <summary>
        /// The OnNext() method is called when the user goes to the next wizard step
        /// </summary>
        /// <returns>True, if the user is allowed to continue</returns>
        public virtual bool OnNext()
        {
            // A null DialogResult, meaning no result yet, blocks moving on just as false does.
            return (DialogResult == true);
        }

        /// <summary>
        /// The SetCallback() method is called when the page runs into the Processing
        /// step. This is the step where a page can make certain assumptions that 
        /// things like dialog results are already defined.
        /// </summary>
        /// <param name="action">
        /// The callback action.
        /// </param>
        public virtual void SetCallback(Action action)
        {
            m_callbackAction = action;
        }

        /// <summary>
        /// The SetFocus() method is called when the page has become active and
        /// is ready to receive focus.
        /// </summary>
        public virtual void SetFocus()
        {
        }

        /// <summary>
        /// The SetCancelCallback() method is called when the page cancels. This usually
        /// means that seomthing went wrong.
        /// </summary>
        /// <param name="action">
        /// The action that will be called.
        /// </param>
        public virtual void SetCancelCallback(Action action)
        {
            m_cancelCallbackAction = action;
        }
    } // FBWizardPage
}
