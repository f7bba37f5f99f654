/*
 * Exposes page-dimension queries and holds a native command controller plus an optional basic
 * document, which stays null when the one-argument constructor is used. GetMaximumDimension is
 * static and scales a fixed limit into the current options-profile unit, and CanEditFaceDimensions
 * defers to the canvas check. RefreshViewContext updates selection info before re-centering all
 * objects in the view context.
 */
using System;
using System.Windows.Interop;
using System.Windows;
using System.Runtime.InteropServices;

namespace EngineInterop
{
    public partial class DimensionsControllerInterop : IDisposable
    {
        unsafe public DimensionsControllerInterop(doc_CommandController* lpCommandController, app_BasicDocument* lpBasicDocument)
        {
            m_lpCommandController = lpCommandController;
            m_lpBasicDocument = lpBasicDocument;
        }
        unsafe public DimensionsControllerInterop(doc_CommandController* lpCommandController)
        {
            m_lpCommandController = lpCommandController;
            m_lpBasicDocument = null;
        }
        unsafe private DimensionsControllerInterop()
        {
        }
        unsafe private doc_CommandController* m_lpCommandController;
        unsafe private app_BasicDocument* m_lpBasicDocument;

        /// <summary>
        /// Only the command-controller pointer is cleared; m_lpBasicDocument is left as is.
        /// </summary>
        unsafe private void DisposeManagedObjects()
        {
            m_lpCommandController = null;
        }

        unsafe private void RefreshViewContext()
        {
            app_DocumentWindow.UpdateSelectInfo(GetViewContext(), null);
            vcw_ViewContext.CenterAllObjects(GetViewContext(), 0, true);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool GetMaximumDimension(ref double maximum)
        {
            //Max page dims: 179 inches
            //Uses the default, and uses the conversion constant
            maximum = 179.0*
                uip_OptionsProfile.converter(uip_OptionsProfile.options_profile_unit());
            // Always reports success; for example, a converter result of 2.0 gives a maximum of
            // 358.0.
            return true;
        }

        // Check conditions that whether we can modfiy the face size
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CanEditFaceDimensions()
        {
            // Face and canvas editing share one rule.
            return CanEditCanvasDimensions();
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
