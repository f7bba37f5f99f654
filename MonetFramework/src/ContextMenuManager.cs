/*
 * Forwards a view's right-button click to OnPopupContextMenu, which a subclass overrides to show
 * its menu. MonetApplication calls ConnectEvent when a view becomes active and DisconnectEvent
 * when it stops being active, so a manager listens only to the current view.
 */
using System;
using MonetEngine;
using Welridex;

namespace MonetFramework
{
    public abstract class ContextMenuManager : IViewEventConsumer
    {
        public ContextMenuManager()
        {
        }
        public void ConnectEvent(MonetView view)
        {
            view.RightButtonClicked += new MonetView.RightButtonClickedHandler(view_RightButtonClicked);
        }
        void view_RightButtonClicked(MonetView view, object arg)
        {
            OnPopupContextMenu(view, arg);
        }

        /// <summary>
        /// The base version reports an error and throws, so a subclass that does not override it
        /// fails on the first right click.
        /// </summary>
        protected virtual void OnPopupContextMenu(MonetView view, object arg)
        {
            string message = "subclass needs to implement OnPopupContextMenu";
            CSReportError.ReportError(message);
            throw new NotImplementedException("subclass needs to implement OnPopupContextMenu");
        }
        public void DisconnectEvent(MonetView view)
        {
            view.RightButtonClicked -= new MonetView.RightButtonClickedHandler(view_RightButtonClicked);
        }
    }
}
