/*
 * Hosts a native photo-frame preview window in WPF and keeps pointers to the real document, the
 * preview window and a separate in-memory preview document. Disposal runs the local cleanup hook
 * and then always reaches the HwndHost base.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Security.Permissions;
using MonetData;
using MonetData.Event;
using MonetData.Enum;
using MonetData.Struct;

namespace EngineInterop
{
    /// <summary>
    /// Interop layer implementation of the PhotoFramePreview class to hold the 
    /// native preview document and wnd object 
    /// </summary>
    public partial class PhotoFramePreviewInterop : HwndHost
    {
        MonetDocumentInterop _realDocInterop;
        private unsafe doc_DocDocument* _pRealDoc;
        private unsafe PhotoFramePreviewWnd* _pPreviewWnd;
        /// <summary>
        /// In-memory preview document, kept apart from _pRealDoc.
        /// </summary>
        private unsafe doc_DocDocument* _pMemDoc; // preview document

        private void OnDispose()
        {
        }

        /// <summary>
        /// Uses the same try/finally order as the other hosts, so the base HwndHost is disposed
        /// even if OnDispose throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
