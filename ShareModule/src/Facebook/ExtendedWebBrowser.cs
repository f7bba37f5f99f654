using System;
using System.Windows.Forms;

namespace ShareModule.Facebook
{
    /// <summary>
    /// Extends the WebBrowser class to trap the closing event.
    /// </summary>
    public class ExtendedWebBrowser : WebBrowser
    {
        /// <summary>
        /// WM_PARENTNOTIFY carries the child's event in the low word of WParam; a value equal to
        /// WM_DESTROY means a child window of the browser is being destroyed, which is read as the
        /// browser closing.
        /// </summary>
        private const int WM_PARENTNOTIFY = 0x210;
        private const int WM_DESTROY = 0x2;

        /// <summary>
        /// The Closing event for the WebBrowser is wired to this event so it can be passed on.
        /// </summary>
        public event ClosingEventHandler Closing;

        /// <summary>
        /// Traps for the WM_PARENTNOTIFY message to check for an impending close.
        /// </summary>
        /// <param name="m">The Windows Message being passed to the WebBrowser.</param>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_PARENTNOTIFY:
                    {
                        if (!DesignMode)
                        {
                            if (m.WParam.ToInt32() == WM_DESTROY)
                            {
                                // Closing is raised with no null check, so a handler must be
                                // attached before any child window is destroyed or this line
                                // throws.
                                Closing(this, EventArgs.Empty);
                            }
                        }
                        // The message goes to DefWndProc rather than base.WndProc, so the
                        // WebBrowser's own handling of WM_PARENTNOTIFY never runs.
                        DefWndProc(ref m);
                        break;
                    }
                default:
                    {
                        base.WndProc(ref m);
                        break;
                    }
            }
        }
    }
}
