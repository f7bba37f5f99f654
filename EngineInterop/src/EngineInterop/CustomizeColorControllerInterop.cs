/*
 * Bridges custom-color operations between managed lists of CustomColorSurfaceDesc and the native
 * view context. One constructor takes a command controller and a view, the other leaves the view
 * null. Loading hands the caller's list by reference to
 * vcw_ViewContext.PromptOpenCustomColorConfig, and reverting reuses ApplyCustomColorEffect.
 */
using System;
using System.Collections.Generic;
using MonetData.Struct;
using System.Runtime.InteropServices;

namespace EngineInterop
{
    public partial class CustomizeColorControllerInterop : IDisposable
    {
        unsafe public CustomizeColorControllerInterop(doc_CommandController* lpCommandController, app_BasicView* lpView)
        {
            m_lpView = lpView;
            m_lpCommandController = lpCommandController;
        }
        unsafe public CustomizeColorControllerInterop(doc_CommandController* lpCommandController)
        {
            m_lpView = null;
            m_lpCommandController = lpCommandController;
        }
        unsafe private CustomizeColorControllerInterop()
        {
        }
        unsafe private app_BasicView* m_lpView;
        unsafe private doc_CommandController* m_lpCommandController;

        /// <summary>
        /// Disposal clears the command-controller pointer only; m_lpView keeps its value.
        /// </summary>
        unsafe private void DisposeManagedObjects()
        {
            m_lpCommandController = null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool LoadCustomColorSurfaceList(ref List<CustomColorSurfaceDesc> surfaceList)
        {
            // Passing by ref lets the callee replace the caller's list, not just fill it.
            return vcw_ViewContext.PromptOpenCustomColorConfig(GetViewContext(), ref surfaceList);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DoCustomColorRevert(List<CustomColorSurfaceDesc> surfaceList)
        {
            // Revert is the same operation as apply, run on the list the caller supplies.
            return ApplyCustomColorEffect(surfaceList);
        }

        protected virtual void Dispose(bool b)
        {
            // Release managed objects
            if (b)
            {
                DisposeManagedObjects();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
