using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using MonetData.Enum;
using MonetData.Struct;

// The other halves of the partial Interop classes: constructors, the native window of each HwndHost, and
// the queries the proxies forward to the native engine.
namespace EngineInterop
{
    public partial class ControllerBaseInterop
    {
        unsafe protected ControllerBaseInterop(app_BasicView* lpView)
        {
            m_lpView = lpView;
        }

        unsafe protected vcw_ViewContext* GetViewContext()
        {
            return Module1.GetViewContextOf(m_lpView);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe protected bool CanCenter()
        {
            return vcw_ViewContext.CanCenter(GetViewContext());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe protected bool CanAlign()
        {
            return vcw_ViewContext.CanAlign(GetViewContext());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe protected bool CanBringToFront()
        {
            return vcw_ViewContext.CanBringToFront(GetViewContext());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe protected bool CanSendToBack()
        {
            return vcw_ViewContext.CanSendToBack(GetViewContext());
        }

        unsafe protected void EndPhotoFrameEditing(bool bCommit)
        {
            vcw_ViewContext.EndPhotoFrameEditing(GetViewContext(), bCommit);
        }
    }

    public partial class PhotoGraphicControllerInterop
    {
        unsafe private void* GetImageData()
        {
            return vcw_ViewContext.GetSelectedImageData(GetViewContext());
        }
    }

    public partial class DimensionsControllerInterop
    {
        unsafe private vcw_ViewContext* GetViewContext()
        {
            return doc_CommandController.GetViewContext(m_lpCommandController);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe private bool CanEditCanvasDimensions()
        {
            return doc_CommandController.CanEditCanvasDimensions(m_lpCommandController);
        }
    }

    public partial class CustomizeColorControllerInterop
    {
        unsafe private vcw_ViewContext* GetViewContext()
        {
            return doc_CommandController.GetViewContext(m_lpCommandController);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool ApplyCustomColorEffect(List<CustomColorSurfaceDesc> surfaceList)
        {
            return vcw_ViewContext.ApplyCustomColorEffect(GetViewContext(), surfaceList);
        }
    }

    public partial class MonetDocDocumentInterop
    {
        /// <summary>
        /// Frees the native document once; later calls find no document.
        /// </summary>
        unsafe private void Clear()
        {
            if (_pRawDoc != null)
            {
                Module1.DeleteDocDocument(_pRawDoc);
                _pRawDoc = null;
            }
        }
    }

    public partial class PrintDocumentInterop
    {
        unsafe public PrintDocumentInterop(MonetDocumentInterop docInterop)
        {
            m_pOrigDoc = docInterop.GetRawDoc();
            m_pPrintDoc = Module1.CreatePrintDocument(m_pOrigDoc);
        }

        /// <summary>
        /// Frees the native print document once; a second call (Dispose after the finalizer's run) finds none.
        /// </summary>
        unsafe private void OnFinalize()
        {
            if (m_pPrintDoc != null)
            {
                Module1.DeletePrintDocument(m_pPrintDoc);
                m_pPrintDoc = null;
            }
        }

        unsafe protected void SavePrintSettingToOriginDoc()
        {
            Module1.SavePrintSettingToOriginDoc(m_pPrintDoc, m_pOrigDoc);
        }
    }

    public partial class MonetViewInterop
    {
        /// <summary>
        /// A page of scrolling is the part of the view that is on screen.
        /// </summary>
        public Size ScrollPageSize
        {
            get { return new Size(ActualWidth, ActualHeight); }
        }

        /// <summary>
        /// Creates the native view as a child of the host window and tells listeners it exists.
        /// </summary>
        protected unsafe override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            _pRawView = Module1.CreateBasicView((WindowHandle*)hwndParent.Handle);
            raise_RawViewCreated();
            return new HandleRef(this, (IntPtr)Module1.CWnd_GetSafeHwnd((CWnd*)_pRawView));
        }

        /// <summary>
        /// The HwndHost base destroys the window, and the native view goes with it; only the pointer is forgotten.
        /// </summary>
        protected unsafe override void DestroyWindowCore(HandleRef hwnd)
        {
            _pRawView = null;
        }
    }

    public partial class MonetPreviewInterop
    {
        /// <summary>
        /// Creates the native preview window over the real document and applies the background that was
        /// set before the window existed.
        /// </summary>
        protected unsafe override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            _pPreviewWnd = Module1.CreatePreviewWnd((WindowHandle*)hwndParent.Handle, _pRealDoc, (int)_type);
            _pPreviewCtrlr = Module1.GetCommandController(_pPreviewWnd);
            _pMemDoc = Module1.GetDocument(_pPreviewWnd);
            switch (_bkgndType)
            {
                case WorkspaceBackgroundType.SingleColor:
                    Module1.MonetPreviewWnd_SetColorRef(_pPreviewWnd, _backgroundColor);
                    break;
                case WorkspaceBackgroundType.LinearGradient:
                    Module1.MonetPreviewWnd_SetLinearGradient(_pPreviewWnd, _GradientColorStart, _GradientColorEnd, _bVerticalLinearGradient);
                    break;
                case WorkspaceBackgroundType.RadialGradient:
                    Module1.MonetPreviewWnd_SetRadialGradient(_pPreviewWnd, _GradientColorStart, _GradientColorEnd);
                    break;
            }
            return new HandleRef(this, (IntPtr)Module1.CWnd_GetSafeHwnd((CWnd*)_pPreviewWnd));
        }

        protected unsafe override void DestroyWindowCore(HandleRef hwnd)
        {
            _pPreviewWnd = null;
            _pPreviewCtrlr = null;
            _pMemDoc = null;
        }
    }

    public partial class MonetPrintPreviewInterop
    {
        protected unsafe override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            _pRawPreviewView = Module1.CreatePrintPreviewView((WindowHandle*)hwndParent.Handle, _view != null ? _view.GetRawView() : null);
            return new HandleRef(this, (IntPtr)Module1.CWnd_GetSafeHwnd((CWnd*)_pRawPreviewView));
        }
    }

    public partial class PhotoFramePreviewInterop
    {
        protected unsafe override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            _pPreviewWnd = Module1.CreatePhotoFramePreviewWnd((WindowHandle*)hwndParent.Handle, _pRealDoc);
            return new HandleRef(this, (IntPtr)Module1.CWnd_GetSafeHwnd((CWnd*)_pPreviewWnd));
        }

        protected unsafe override void DestroyWindowCore(HandleRef hwnd)
        {
            _pPreviewWnd = null;
        }
    }
}
