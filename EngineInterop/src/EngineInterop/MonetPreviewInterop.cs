/*
 * Hosts a native preview window inside WPF as an HwndHost and forwards preview edits and
 * background changes to native code through raw pointers kept in fields. Each controller proxy
 * property builds its wrapper around the preview command-controller pointer on first read and
 * returns that cached wrapper afterwards. Background setters first record the requested mode and
 * colors in fields and only then push them to the preview window, and only if that window pointer
 * is set. Calendar commits reach the preview document helper only for document previews. Dispose
 * runs the local cleanup hook and then lets the HwndHost base finish.
 */
using System;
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
	/// Interop layer implementation of the MonetPreview class to hold the 
	/// native preview document and wnd object 
	/// </summary>
	public partial class MonetPreviewInterop : HwndHost
	{
        MonetDocumentInterop _realDocInterop;
        private unsafe doc_DocDocument* _pRealDoc;
        /// <summary>
        /// Helper pointer used only by CommitCalendarChanges, and only when _type is
        /// eDocumentPreview.
        /// </summary>
        private unsafe PreviewDocumentHelper* _pPreviewDocHelper;
        private unsafe MonetPreviewWnd* _pPreviewWnd;
        /// <summary>
        /// Command-controller pointer passed to every controller proxy in this class; each proxy
        /// receives the value this field holds at its first read.
        /// </summary>
        private unsafe doc_CommandController* _pPreviewCtrlr;
        private unsafe doc_DocDocument* _pMemDoc; // preview document

        /// <summary>
        /// Decides whether CommitCalendarChanges does anything at all.
        /// </summary>
        private MonetData.Enum.PreviewType _type;
        /// <summary>
        /// Last background mode requested through one of the three setters; it is recorded even
        /// when no preview window exists yet.
        /// </summary>
        private MonetData.Enum.WorkspaceBackgroundType _bkgndType;
        private uint _backgroundColor;
        private uint _GradientColorStart;
        private uint _GradientColorEnd;
        /// <summary>
        /// Written only by SetBackgroundLinearGradient, so a later radial gradient leaves the
        /// previous vertical flag in place.
        /// </summary>
        private bool _bVerticalLinearGradient;

        private void OnDispose()
        {
        }

        #region Command Controller proxys

        private CustomizeColorControllerInterop _customizeColorController;
        /// <summary>
        /// Built on the first read and cached, so later reads return the same instance; a proxy
        /// created while _pPreviewCtrlr is null keeps that null value, because the cache is never
        /// rebuilt here.
        /// </summary>
        public unsafe CustomizeColorControllerInterop CustomizeColorController
        {
            get
            {
                if (null == _customizeColorController)
                {
                    _customizeColorController = new CustomizeColorControllerInterop(_pPreviewCtrlr);
                }
                return _customizeColorController;
            }
        }

        private CustomizeSpecialEffectControllerInterop _customizeSpecialEffectController;
        /// <summary>
        /// Same lazy, cached pattern as CustomizeColorController, wrapping the preview command
        /// controller.
        /// </summary>
        public unsafe CustomizeSpecialEffectControllerInterop CustomizeSpecialEffectController
        {
            get
            {
                if (null == _customizeSpecialEffectController)
                {
                    _customizeSpecialEffectController = new CustomizeSpecialEffectControllerInterop(_pPreviewCtrlr);
                }
                return _customizeSpecialEffectController;
            }
        }

        private CalendarControllerInterop _calendarController;
        /// <summary>
        /// Lazily created once around the preview command controller; later reads reuse the cached
        /// instance.
        /// </summary>
        public unsafe CalendarControllerInterop CalendarController
        {
            get
            {
                if (null == _calendarController)
                {
                    _calendarController = new CalendarControllerInterop(_pPreviewCtrlr);
                }
                return _calendarController;
            }
        }

        private DimensionsControllerInterop _dimensionsController;
        /// <summary>
        /// Same one-time lazy creation over _pPreviewCtrlr; unlike the view version, no workspace
        /// pointer is passed.
        /// </summary>
        public unsafe DimensionsControllerInterop DimensionsController
        {
            get
            {
                if (null == _dimensionsController)
                {
                    _dimensionsController = new DimensionsControllerInterop(_pPreviewCtrlr);
                }
                return _dimensionsController;
            }
        }

        private ShapeEffectControllerInterop _shapeEffectController;
        /// <summary>
        /// Cached after the first read; built from the preview command controller rather than from
        /// a view.
        /// </summary>
        public unsafe ShapeEffectControllerInterop ShapeEffectController
        {
            get
            {
                if (null == _shapeEffectController)
                {
                    _shapeEffectController = new ShapeEffectControllerInterop(_pPreviewCtrlr);
                }
                return _shapeEffectController;
            }
        }

        private ColorEffectControllerInterop _colorEffectController;
        /// <summary>
        /// Last of the lazily cached proxies; it follows the same null-check-then-create rule.
        /// </summary>
        public unsafe ColorEffectControllerInterop ColorEffectController
        {
            get
            {
                if (null == _colorEffectController)
                {
                    _colorEffectController = new ColorEffectControllerInterop(_pPreviewCtrlr);
                }
                return _colorEffectController;
            }
        }
        #endregion

        /// <summary>
        /// For any other preview type the call returns without doing anything, so callers get no
        /// signal that nothing was committed.
        /// </summary>
        public unsafe void CommitCalendarChanges()
        {
            if (_type == MonetData.Enum.PreviewType.eDocumentPreview)
            {
                Module1.PreviewDocumentHelper_CommitCalendarChanges(_pPreviewDocHelper);
            }
        }

        /// <summary>
        /// Stores the color first so the requested state survives while the preview window pointer
        /// is null; the native window is updated only when it exists.
        /// </summary>
        public unsafe void SetBackgroundColor(uint colorref)
        {
            _bkgndType = WorkspaceBackgroundType.SingleColor;
            _backgroundColor = colorref;
            if (_pPreviewWnd != null)
            {
                Module1.MonetPreviewWnd_SetColorRef(_pPreviewWnd, colorref);
            }
        }

        /// <summary>
        /// Records the direction and both end colors before the null check, so the requested linear
        /// gradient is kept even when no window exists yet.
        /// </summary>
        public unsafe void SetBackgroundLinearGradient(uint clrStart, uint clrEnd, bool bVertical)
        {
            _bkgndType = WorkspaceBackgroundType.LinearGradient;
            _bVerticalLinearGradient = bVertical;
            _GradientColorStart = clrStart;
            _GradientColorEnd = clrEnd;
            if (_pPreviewWnd != null)
            {
                Module1.MonetPreviewWnd_SetLinearGradient(_pPreviewWnd, clrStart, clrEnd, bVertical);
            }
        }

        /// <summary>
        /// Radial gradients carry no direction, so _bVerticalLinearGradient keeps whatever value
        /// the last linear call set.
        /// </summary>
        public unsafe void SetBackgroundRadialGradient(uint clrStart, uint clrEnd)
        {
            _bkgndType = WorkspaceBackgroundType.RadialGradient;
            _GradientColorStart = clrStart;
            _GradientColorEnd = clrEnd;
            if (_pPreviewWnd != null)
            {
                Module1.MonetPreviewWnd_SetRadialGradient(_pPreviewWnd, clrStart, clrEnd);
            }
        }        

		/// <summary>
		/// The try/finally makes base.Dispose(true) run even if OnDispose throws; on the finalizer
		/// path OnDispose is skipped and only the base is told it is not disposing.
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
