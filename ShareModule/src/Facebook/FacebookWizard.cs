/*
 * Opens the Facebook upload wizard for a collection of images, either modeless or modal. The owner
 * may be a WPF window or a native window handle. When bIsPA is true, it overwrites the shared
 * FacebookSettings credentials before the window is built. Only the most recently created wizard
 * is kept in the static field.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Interop;

namespace ShareModule.Facebook
{
    public class FacebookWizard
    {
        private static FBWizard_MainWindow m_fbWizard = null;

        /// <summary>
        /// Convenience overload that opens the wizard with no owner.
        /// </summary>
        public static void StartWizard(StringCollection imagesToUpload, bool bAsynch = false, bool bIsPA = false)
        {
            StartWizard(null, imagesToUpload, bAsynch, bIsPA);
            
        }

        /// <summary>
        /// Possible owner types are:
        ///             1) null
        ///             2) System.Windows.Window
        ///             3) IntPtr             
        /// </summary>
        /// <param name="imagesToUpload"></param>
        public static void StartWizard(object owner, StringCollection imagesToUpload, bool bAsynch = false, bool bIsPA = false)
        {
            // The values are assigned before FBWizard_MainWindow is constructed. This method does
            // not restore them, so later calls with bIsPA false still see them.
            if (bIsPA == true)
            {
                FacebookSettings.AppId = "YOUR_PA_APP_ID";
                FacebookSettings.AppSecret = "YOUR_PA_APP_SECRET";
            }

            m_fbWizard = new FBWizard_MainWindow(imagesToUpload);
            
            //make sure the window is not null and has handle set to owner property            
            try
            {
                if (owner != null)
                {                    
                    // A Window owner also centers the wizard over it. An IntPtr owner is applied
                    // through WindowInteropHelper for native hosts, with no startup location set.
                    // Owners of any other type are ignored.
                    if (owner is Window)
                    {
                        m_fbWizard.Owner = (System.Windows.Window)owner;
                        m_fbWizard.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    }                    
                    else if (owner is IntPtr  )
                    {                     
                        WindowInteropHelper dlgOwner = new WindowInteropHelper(m_fbWizard);

                        dlgOwner.Owner = (IntPtr)owner;
                    }
                }                                
            }
            catch (Exception ex)
            {
                // An exception from assigning the owner is caught, so the wizard still opens,
                // unowned.
                ex.ToString();
            }

            try
            {
                // Show returns at once; ShowDialog blocks until the wizard closes.
                if (bAsynch == true)
                {
                    m_fbWizard.Show();
                }
                else
                {
                    m_fbWizard.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
    }
}
