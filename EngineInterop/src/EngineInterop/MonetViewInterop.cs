/*
 * Wraps a native basic view in a WPF HwndHost and serves as the managed entry point to that view.
 * Queries, scrolling, repainting, background changes and a large set of command-controller proxies
 * all start from the single _pRawView pointer. Most members pass that pointer to Module1 calls;
 * some check it for null and return a default, while others pass it on unchecked.
 * StartEventDispatch and StopEventDispatch apply their two steps in mirrored order, so between
 * those two calls dispatch is enabled only while a dispatcher is attached. Background setters
 * cache the requested state and forward it only when the view exists.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using MonetData;
using MonetData.Event;
using MonetData.Enum;
using MonetData.Struct;

namespace EngineInterop
{
	public partial class MonetViewInterop : HwndHost, IKeyboardInputSink
	{
        /// <summary>
        /// Win32 GetDeviceCaps index for logical pixels per inch along the width; passed to
        /// GetViewDeviceCaps by LogPixelsX.
        /// </summary>
        private const int LOGPIXELSX = 88;
        /// <summary>
        /// GetDeviceCaps index for logical pixels per inch along the height, used by LogPixelsY.
        /// </summary>
        private const int LOGPIXELSY = 90;

		/// <summary>
		/// If anything before bSuccess is set throws, the finally block disposes the half-built
		/// host before the exception propagates. _pRawView starts null, so the null-checking
		/// members return their defaults until the view is set.
		/// </summary>
		public unsafe MonetViewInterop()
        {			
            bool bSuccess = false;

			try
			{
                _backgroundColor = 0;
                _pRawView = null;

                bSuccess = true;
			}
			finally
			{
				if (!bSuccess)
				{
					Dispose(true);
				}
			}
		}

		private void OnDispose()
		{
		}

		/// <summary>
		/// The dispatcher is attached before dispatch is allowed, so dispatching never starts with
		/// no dispatcher set.
		/// </summary>
		public unsafe void StartEventDispatch(IMonetEventDispatcher dispatcher)
		{
            Module1.SetViewEventDispatcher(_pRawView, dispatcher);
		    Module1.AllowMonetEventDispach(_pRawView, 1);
		}

		/// <summary>
		/// Reverse order of StartEventDispatch: dispatch is switched off before the dispatcher is
		/// cleared.
		/// </summary>
		public unsafe void StopEventDispatch()
		{
			Module1.AllowMonetEventDispach(_pRawView, 0);
		    Module1.SetViewEventDispatcher(_pRawView, null);
		}

		#region Native Interface

		/// <summary>
		/// Null after construction; the members below differ in whether they check it before use.
		/// </summary>
		private unsafe app_BasicView* _pRawView;
		
		/// <summary>
		/// Returns the pointer as stored, which may be null; callers must check it themselves.
		/// </summary>
		public unsafe app_BasicView* GetRawView()
		{
			return(_pRawView);
		}

        /// <summary>
        /// Looks up the command controller from the view on every call instead of caching it, then
        /// scrolls by dx and dy. The view pointer is not null-checked here.
        /// </summary>
        public unsafe void ScrollViewport(int dx, int dy)
        {
            app_BasicView* pView = GetRawView();
            doc_CommandController* pController = Module1.GetCommandControllerFromView(pView);

            Module1.doc_CommandController_ScrollViewport(pController, dx, dy);
        }

        /// <summary>
        /// Resolves the controller fresh each time, as ScrollViewport does, and asks it to repaint
        /// with false as the flag.
        /// </summary>
        public unsafe void RefreshView()
        {
            app_BasicView* pView = GetRawView();
            doc_CommandController* pController = Module1.GetCommandControllerFromView(pView);

            Module1.doc_CommandController_RepaintWindow(pController, false);
        }

        /// <summary>
        /// Does nothing when either the view or its window handle is null, so it is a no-op before
        /// the view exists.
        /// </summary>
        public unsafe void DisableWindow()
        {
            app_BasicView* pView = GetRawView();
            if (pView != null)
            {
                WindowHandle* hWnd = Module1.CWnd_GetSafeHwnd((CWnd*)pView);
                if (hWnd != null)
                {
                    Module1.EnableWindow(hWnd, 0);	// false
                }
            }
        }

        /// <summary>
        /// Casts the view to CWnd* for the device-caps query and returns the integer result as a
        /// double; there is no null check on the view.
        /// </summary>
        public unsafe double LogPixelsX
        {
            get
            {
                double nRet = Module1.GetViewDeviceCaps((CWnd*)GetRawView(), LOGPIXELSX);
                return (nRet);
            }
        }

        /// <summary>
        /// Same query as LogPixelsX, using the vertical index.
        /// </summary>
        public unsafe double LogPixelsY
        {
            get
            {
                double nRet = Module1.GetViewDeviceCaps((CWnd*)GetRawView(), LOGPIXELSY);
                return nRet;
            }
        }

        /// <summary>
        /// Gets the view's context first and reads the resolution from it; the short widens to
        /// double without loss.
        /// </summary>
        public unsafe double DocumentResolution
        {
            get
            {
                short nRes;
                // convert from short here 
                nRes = Module1.GetDocResolution(Module1.GetViewContextOf(GetRawView()));
                return nRes;
            }
        }

        /// <summary>
        /// One scroll line is a twentieth of the page viewport in each direction; for example, an
        /// 800 by 600 page gives 40 by 30.
        /// </summary>
        public Size ScrollLineSize
        {
            get
            {
                const int viewFraction = 20; //Winning trial and error number 
                Size pageViewport = ScrollPageSize;
                
                Size lineSize;
                lineSize = new Size(pageViewport.Width / viewFraction, pageViewport.Height / viewFraction);

                return lineSize;
            }
        }

        /// <summary>
        /// True only when the view exists and CanSelection returns a non-null object; a null view
        /// gives false without calling native code.
        /// </summary>
        public bool HasSelection
        {
            get
            {
                object m_selection = null;
                bool bRet = false;
                unsafe
                {
                    if (_pRawView != null)
                    {
                        m_selection = Module1.app_BasicView_CanSelection(_pRawView);
                        if (m_selection != null) bRet = true;
                    }
                }
                return bRet;
            }
        }
        /// <summary>
        /// Returns null, not an empty list, when the view pointer is zero, so callers must handle
        /// null.
        /// </summary>
        public List<SelectionType> SelectionTypeListInterop
        {
            get
            {
                List<SelectionType> selectList = null;
                unsafe
                {
                    selectList = null;
                    if (IntPtr.Zero != (IntPtr)_pRawView)
                    {
                        selectList = Module1.GetContainerType(_pRawView);
                    }
                }
                return selectList;
            }

        }

		/// <summary>
		/// Tells us if logo should be displayed in Workspace/View
		/// </summary>
		public unsafe bool DisplayCardLogos
		{
			// Reports IsReadyForPrint for the current view and falls back to false when no view
			// exists.
			get
			{
                bool bRet;
                if (_pRawView != null)
                {
                    bRet = Module1.IsReadyForPrint(_pRawView);
                }
                else
                {
                    bRet = false;
                }

				return bRet;
			}		
		}

        /// <summary>
        /// Same guard as DisplayCardLogos: false when no view exists, otherwise the native pan-tool
        /// state.
        /// </summary>
        public unsafe bool PanToolSelected
        {
            get
            {
                bool bRet;
                if (_pRawView != null)
                {
                    bRet = Module1.IsSelectedPanTool(_pRawView);                    
                }
                else
                {
                    bRet = false;
                }
                return bRet;
            }
        }


		/// <summary>
		/// Returns false in every case.
		/// </summary>
		private bool ShowSelfMailerLayer
		{
			get
			{
				bool retValue = false;
				return retValue;
			}
		}

		/// <summary>
		/// Like ShowSelfMailerLayer, this returns false unconditionally.
		/// </summary>
		private bool ShowPrintDocSelfMailerLayer
		{
			get
			{
				bool retValue = false;
				return retValue;
			}
		}

        private MonetDocumentInterop _monetDocumentInterop;

        /// <summary>
        /// Plain get/set with no validation; null is accepted and stored as is.
        /// </summary>
        public MonetDocumentInterop MonetDocumentInterop
        {
            get
            {
                return _monetDocumentInterop;
            }
            set
            {
                _monetDocumentInterop = value;
            }
        }
		#endregion Native Interface


		#region background
		/// <summary>
		/// Fixed lower zoom bound, static so it can be read without a view instance.
		/// </summary>
		static public double MinZoom
		{
			get { return 10; }
		}

		/// <summary>
		/// Fixed upper zoom bound, paired with MinZoom.
		/// </summary>
		static public double MaxZoom
		{
			get { return 400; }
		}

        /// <summary>
        /// Cached background request; fields not touched by the latest setter keep their earlier
        /// values.
        /// </summary>
        private MonetData.Enum.WorkspaceBackgroundType _bkgndType;
        private uint _backgroundColor;
		private uint _GradientColorStart;
		private uint _GradientColorEnd;
		private bool _bVerticalLinearGradient;
      
		/// <summary>
		/// Returns the cached single color, not a value read from the native view. After
		/// SetBackgroundColor(c) and then a gradient call, this still returns c, because gradient
		/// setters leave _backgroundColor alone.
		/// </summary>
		public uint GetBackgroundColor()
		{            
			return _backgroundColor;
		}

        /// <summary>
        /// Records the mode and color first, so a color set before the view exists is still
        /// available through GetBackgroundColor.
        /// </summary>
        public unsafe void SetBackgroundColor(uint colorref)
        {
            _bkgndType = WorkspaceBackgroundType.SingleColor;
            _backgroundColor = colorref;
            if (_pRawView != null)
            {
                Module1.app_BasicView_SetColorRef(_pRawView, colorref);
            }
        }

        /// <summary>
        /// Caches the direction and both end colors, then forwards them only when the view exists.
        /// </summary>
        public unsafe void SetBackgroundLinearGradient(uint clrStart, uint clrEnd, bool bVertical)
        {
            _bkgndType = WorkspaceBackgroundType.LinearGradient;
            _bVerticalLinearGradient = bVertical;
            _GradientColorStart = clrStart;
            _GradientColorEnd = clrEnd;
            if (_pRawView != null)
            {
                Module1.app_BasicView_SetLinearGradient(_pRawView, clrStart, clrEnd, bVertical);
            }
        }

        /// <summary>
        /// Leaves _bVerticalLinearGradient at its previous value, because radial gradients take no
        /// direction.
        /// </summary>
        public unsafe void SetBackgroundRadialGradient(uint clrStart, uint clrEnd)
        {
            _bkgndType = WorkspaceBackgroundType.RadialGradient;
            _GradientColorStart = clrStart;
            _GradientColorEnd = clrEnd;
            if (_pRawView != null)
            {
                Module1.app_BasicView_SetRadialGradient(_pRawView, clrStart, clrEnd);
            }
        }
		#endregion background


		#region Command Controllers
        #region Command Controller proxys

        private RedoUndoControllerInterop _redoUndoController;
        /// <summary>
        /// Each proxy property below is created on first read and cached. This one is built
        /// directly from _pRawView as it is at that moment, so a proxy made while the view is null
        /// keeps that null.
        /// </summary>
        public unsafe RedoUndoControllerInterop RedoUndoController
        {
            get
            {
                if (null == _redoUndoController)
                {
                    _redoUndoController = new RedoUndoControllerInterop(_pRawView);
                }
                return _redoUndoController;
            }
        }

        private InsertControllerInterop _insertController;
        /// <summary>
        /// Same lazy pattern over the raw view pointer.
        /// </summary>
        public unsafe InsertControllerInterop InsertController
        {
            get
            {
                if (null == _insertController)
                {
                    _insertController = new InsertControllerInterop(_pRawView);
                }
                return _insertController;
            }
        }

        private TextControllerInterop _textController;
        /// <summary>
        /// Lazily created around _pRawView and reused afterwards.
        /// </summary>
        public unsafe TextControllerInterop TextController
        {
            get
            {
                if (null == _textController)
                {
                    _textController = new TextControllerInterop(_pRawView);
                }
                return _textController;
            }
        }

        private ShapeEffectControllerInterop _shapeEffectController;
        /// <summary>
        /// Unlike the view-based proxies, this one is built from the command controller looked up
        /// from the view at first read.
        /// </summary>
        public unsafe ShapeEffectControllerInterop ShapeEffectController
        {
            get
            {
                if (null == _shapeEffectController)
                {
                    _shapeEffectController = new ShapeEffectControllerInterop(Module1.GetCommandControllerFromView(_pRawView));
                }
                return _shapeEffectController;
            }
        }

        private ColorEffectControllerInterop _colorEffectController;
        /// <summary>
        /// Built from the view's command controller, like ShapeEffectController.
        /// </summary>
        public unsafe ColorEffectControllerInterop ColorEffectController
        {
            get
            {
                if (null == _colorEffectController)
                {
                    _colorEffectController = new ColorEffectControllerInterop(Module1.GetCommandControllerFromView(_pRawView));
                }
                return _colorEffectController;
            }
        }

        private ZoomControllerInterop _zoomController;
        /// <summary>
        /// Cached wrapper around the raw view; MinZoom and MaxZoom are separate static constants.
        /// </summary>
        public unsafe ZoomControllerInterop ZoomController
        {
            get
            {
                if (null == _zoomController)
                {
                    _zoomController = new ZoomControllerInterop(_pRawView);
                }
                return _zoomController;
            }
        }

        private ObjectAlignControllerInterop _objectAlignController;
        /// <summary>
        /// Lazily created around _pRawView.
        /// </summary>
        public unsafe ObjectAlignControllerInterop ObjectAlignController
        {
            get
            {
                if (null == _objectAlignController)
                {
                    _objectAlignController = new ObjectAlignControllerInterop(_pRawView);
                }
                return _objectAlignController;
            }
        }


        private PhotoFrameControllerInterop _photoFrameController;
        /// <summary>
        /// Same one-time construction from the raw view pointer.
        /// </summary>
        public unsafe PhotoFrameControllerInterop PhotoFrameController
        {
            get
            {
                if (null == _photoFrameController)
                {
                    _photoFrameController = new PhotoFrameControllerInterop(_pRawView);
                }
                return _photoFrameController;
            }
        }

        private ObjectZOrderControllerInterop _objectZOrderController;
        /// <summary>
        /// Cached after the first read and built from the raw view.
        /// </summary>
        public unsafe ObjectZOrderControllerInterop ObjectZOrderController
        {
            get
            {
                if (null == _objectZOrderController)
                {
                    _objectZOrderController = new ObjectZOrderControllerInterop(_pRawView);
                }
                return _objectZOrderController;
            }
        }


        private ClipboardControllerInterop _clipboardController;
        /// <summary>
        /// View-based proxy, created once.
        /// </summary>
        public unsafe ClipboardControllerInterop ClipboardController
        {
            get
            {
                if (null == _clipboardController)
                {
                    _clipboardController = new ClipboardControllerInterop(_pRawView);
                }
                return _clipboardController;
            }
        }

        private FaceNavigationControllerInterop _faceNavigationController;
        /// <summary>
        /// Lazily built from _pRawView.
        /// </summary>
        public unsafe FaceNavigationControllerInterop FaceNavigationController
        {
            get
            {
                if (null == _faceNavigationController)
                {
                    _faceNavigationController = new FaceNavigationControllerInterop(_pRawView);
                }
                return _faceNavigationController;
            }
        }

        private ObjectGroupControllerInterop _objectGroupController;
        /// <summary>
        /// Same lazy, view-based pattern.
        /// </summary>
        public unsafe ObjectGroupControllerInterop ObjectGroupController
        {
            get
            {
                if (null == _objectGroupController)
                {
                    _objectGroupController = new ObjectGroupControllerInterop(_pRawView);
                }
                return _objectGroupController;
            }
        }

        private RasterEffectControllerInterop _rasterEffectController;
        /// <summary>
        /// Created once from the raw view pointer.
        /// </summary>
        public unsafe RasterEffectControllerInterop RasterEffectController
        {
            get
            {
                if (null == _rasterEffectController)
                {
                    _rasterEffectController = new RasterEffectControllerInterop(_pRawView);
                }
                return _rasterEffectController;
            }
        }

        private ObjectControllerInterop _objectController;
        /// <summary>
        /// View-based, cached proxy.
        /// </summary>
        public unsafe ObjectControllerInterop ObjectController
        {
            get
            {
                if (null == _objectController)
                {
                    _objectController = new ObjectControllerInterop(_pRawView);
                }
                return _objectController;
            }
        }

        private PhotoGraphicControllerInterop _photoGraphicController;
        /// <summary>
        /// Lazily built from _pRawView.
        /// </summary>
        public unsafe PhotoGraphicControllerInterop PhotoGraphicController
        {
            get
            {
                if (null == _photoGraphicController)
                {
                    _photoGraphicController = new PhotoGraphicControllerInterop(_pRawView);
                }
                return _photoGraphicController;
            }
        }

        private CustomizeColorControllerInterop _customizeColorController;
        /// <summary>
        /// The only proxy here that receives both the command controller and the raw view pointer.
        /// </summary>
        public unsafe CustomizeColorControllerInterop CustomizeColorController
        {
            get
            {
                if (null == _customizeColorController)
                {
                    _customizeColorController = new CustomizeColorControllerInterop(Module1.GetCommandControllerFromView(_pRawView), _pRawView);
                }
                return _customizeColorController;
            }
        }

        private CustomizeSpecialEffectControllerInterop _customizeSpecialEffectController;
        /// <summary>
        /// Built from the view's command controller on first read.
        /// </summary>
        public unsafe CustomizeSpecialEffectControllerInterop CustomizeSpecialEffectController
        {
            get
            {
                if (null == _customizeSpecialEffectController)
                {
                    _customizeSpecialEffectController = new CustomizeSpecialEffectControllerInterop(Module1.GetCommandControllerFromView(_pRawView));
                }
                return _customizeSpecialEffectController;
            }
        }

        private CalendarControllerInterop _calendarController;
        /// <summary>
        /// Controller-based proxy, created once.
        /// </summary>
        public unsafe CalendarControllerInterop CalendarController
        {
            get
            {
                if (null == _calendarController)
                {
                    _calendarController = new CalendarControllerInterop(Module1.GetCommandControllerFromView(_pRawView));
                }
                return _calendarController;
            }
        }

        private LayerControllerInterop _layerController;
        /// <summary>
        /// Built from the command controller looked up from the view.
        /// </summary>
        public unsafe LayerControllerInterop LayerController
        {
            get
            {
                if (null == _layerController)
                {
                    _layerController = new LayerControllerInterop(Module1.GetCommandControllerFromView(_pRawView));
                }
                return _layerController;
            }
        }

        private DimensionsControllerInterop _dimensionsController;
        /// <summary>
        /// Receives both the command controller and the view's workspace, each looked up from
        /// _pRawView at first read.
        /// </summary>
        public unsafe DimensionsControllerInterop DimensionsController
        {
            get
            {
                if (null == _dimensionsController)
                {
                    _dimensionsController = new DimensionsControllerInterop(Module1.GetCommandControllerFromView(_pRawView), Module1.app_BasicView_GetWorkspace(_pRawView));
                }
                return _dimensionsController;
            }
        }

        private SpellCheckInterop _spellCheckInterop;
        /// <summary>
        /// Named SpellCheckController, but it returns the cached SpellCheckInterop built from the
        /// view's command controller.
        /// </summary>
        public unsafe SpellCheckInterop SpellCheckController
        {
            get
            {
                if (null == _spellCheckInterop)
                {
                    _spellCheckInterop = new SpellCheckInterop(Module1.GetCommandControllerFromView(_pRawView));
                }
                return _spellCheckInterop;
            }
        }

        private EcardControllerInterop _ecardController;
        /// <summary>
        /// Controller-based proxy, cached after the first read.
        /// </summary>
        public unsafe EcardControllerInterop EcardController
        {
            get
            {
                if (null == _ecardController)
                {
                    _ecardController = new EcardControllerInterop(Module1.GetCommandControllerFromView(_pRawView));
                }
                return _ecardController;
            }
        }

        private MailMergeControllerInterop _mailMergeController;
        /// <summary>
        /// Built from the raw view pointer instead of the controller.
        /// </summary>
        public unsafe MailMergeControllerInterop MailMergeController
        {
            get
            {
                if (null == _mailMergeController)
                {
                    _mailMergeController = new MailMergeControllerInterop(_pRawView);
                }
                return _mailMergeController;
            }
        }

        private UserPreferenceControllerInterop _userPreferenceController;
        /// <summary>
        /// View-based, created once.
        /// </summary>
        public unsafe UserPreferenceControllerInterop UserPreferenceController
        {
            get
            {
                if (null == _userPreferenceController)
                {
                    _userPreferenceController = new UserPreferenceControllerInterop(_pRawView);
                }
                return _userPreferenceController;
            }
        }

        private TabStopsControllerInterop _tabStopsController;
        /// <summary>
        /// Lazily built from _pRawView.
        /// </summary>
        public unsafe TabStopsControllerInterop TabStopsController
        {
            get
            {
                if (null == _tabStopsController)
                {
                    _tabStopsController = new TabStopsControllerInterop(_pRawView);
                }
                return _tabStopsController;
            }
        }

        private StickerControllerInterop _stickerController;
        /// <summary>
        /// Last proxy; it follows the same view-based, create-once pattern.
        /// </summary>
        public unsafe StickerControllerInterop StickerController
        {
            get
            {
                if (null == _stickerController)
                {
                    _stickerController = new StickerControllerInterop(_pRawView);
                }
                return _stickerController;
            }

        }
        #endregion

		#endregion //Command Controllers

		#region Events
		public delegate void RawViewCreatedEventHandler();

		/// <summary>
		/// Raised through raise_RawViewCreated; the handlers take no arguments.
		/// </summary>
		public event RawViewCreatedEventHandler RawViewCreated;

		/// <summary>
		/// Copies the event to a local before the null check, so a handler removed between the
		/// check and the call cannot cause a null invocation.
		/// </summary>
		protected void raise_RawViewCreated()
		{
            RawViewCreatedEventHandler rawViewCreated = null;
            rawViewCreated = RawViewCreated;
            if (rawViewCreated != null)
            {
                rawViewCreated();
            }
		}
		#endregion Events


		/// <summary>
		/// The try/finally makes base.Dispose(true) run even if OnDispose throws; the finalizer
		/// path goes straight to the base with false.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					// release the resources here						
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
