/*
 * Adds a paged strip of effect buttons whose commands change the bitmap held by the shared
 * BitmapSourceMgr. Greyscale, sepia and invert apply at once and commit right away. Every other
 * effect puts a parameter panel into EffectControlBarHost, and that panel's Confirmed or Canceled
 * event later commits or discards the change and hides the host. On resize, the toolbar works out
 * how many buttons fit and shows only that window of them. The scroll buttons move the window a
 * page at a time and wrap at either end. The owner must set BitmapSourceMgr and
 * EffectControlBarHost before any command runs.
 */
using Telranix.PhotoEffectLibrary.Base;
using Telranix.PhotoEffectLibrary.WPFEffects;

namespace WpfPhotoEditor.FunctionBars
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Telranix.PhotoEffectUILib.Base;
    using Telranix.PhotoEffectUILib.Adorners;
    using Telranix.PhotoEffectUILib.ControlPanels;

    /// <summary>
    /// EffectsToolBar.xaml 的交互逻辑
    /// </summary>
    public partial class EffectsToolBar : UserControl
    {
        /// <summary>
        /// Width each effect button takes, margin included; dividing the toolbar width by it gives
        /// how many buttons fit, e.g. a width of 500 gives 5.
        /// </summary>
        private const int ButtonSizeWithMargin = 90;
        /// <summary>
        /// Space kept on each side for the scroll buttons when not all effect buttons fit, so it is
        /// subtracted twice from the width.
        /// </summary>
        private const int PanelMargin = 32;
        private ImageViewer _imageViewer;
        private PhotoEditWindow _editorWindow;
        /// <summary>
        /// Number of children in stackPanelEffects, counted once in InitEffectButtonList.
        /// </summary>
        private int _effectButtonCount = 0;
        /// <summary>
        /// Index of the first visible effect button; it stays a multiple of _pageButtonCount only
        /// while the page size is unchanged.
        /// </summary>
        private int _startEffectButtonIndex = 0;
        /// <summary>
        /// Buttons shown per page, recomputed on every SizeChanged.
        /// </summary>
        private int _pageButtonCount = 0;
       /// <summary>
       /// Must be assigned by the owner before any panel command runs; each panel command replaces
       /// its Child with a new panel and makes it visible.
       /// </summary>
       public Border EffectControlBarHost
        {
            get;
            set;
        }

       /// <summary>
       /// Shared with every panel created here; while it or its ActiveBitmapSource is null,
       /// CommonCmd_CanExecute disables the effect commands.
       /// </summary>
       public BmpSourceMgr BitmapSourceMgr
       {
           get;
           set;
       }

       /// <summary>
       /// Shared CanExecute handler: effects can run only once a bitmap is loaded, so the Executed
       /// handlers below can dereference BitmapSourceMgr without checks.
       /// </summary>
       private void CommonCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
       {
           if(null != BitmapSourceMgr && null != BitmapSourceMgr.ActiveBitmapSource)
           {
               e.CanExecute = true;
           }
           else
           {
               e.CanExecute = false;
           }
       }
       
       #region Not only Display, But also process

       /// <summary>
       /// One-shot effect: filters the current bitmap, makes the result active and commits it at
       /// once, so no panel or cancel step is involved.
       /// </summary>
       private void GreyscaleCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var effect = new GrayScale();
            BitmapSourceMgr.ActiveBitmapSource = effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            BitmapSourceMgr.CommitChange();

            // Records the tool click through the owning edit window, as every command handler here
            // does after its work.
            _editorWindow.UELog(UELogs.UELogPurpose.UELOGPUR_TOOLCLICKS, "Use greyscal effect");
        }

        private void SepiaCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var effect = new Sepia();
            BitmapSourceMgr.ActiveBitmapSource = effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            BitmapSourceMgr.CommitChange();
            _editorWindow.UELog(UELogs.UELogPurpose.UELOGPUR_TOOLCLICKS, "Use sepia effect");
        }

        private void SoftEdgeCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Only BitmapSourceMgr is passed to this panel; it does not receive the image viewer,
            // unlike the ripple and pinch panels.
            var control = new SoftEdgeControlPanel();
            control.BitmapSourceMgr = this.BitmapSourceMgr;

            // Assigning Child replaces whatever panel the host held; only the new panel's events
            // are wired below.
            this.EffectControlBarHost.Child = control;
            this.EffectControlBarHost.Visibility = Visibility.Visible;

            // A new panel is created per command, so each subscription is made once on a fresh
            // instance.
            control.Canceled += effectPanel_Canceled;

            control.Confirmed += effectPanel_Confirmed;

            _editorWindow.UELog(UELogs.UELogPurpose.UELOGPUR_TOOLCLICKS, "Use soft edge effect");
        }

        private void InvertCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var effect = new InvertColor();
            BitmapSourceMgr.ActiveBitmapSource = effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            BitmapSourceMgr.CommitChange();
            _editorWindow.UELog(UELogs.UELogPurpose.UELOGPUR_TOOLCLICKS, "Use invert color effect");
        }
        #endregion

        #region Display other panel
        private void BlurCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The panel works on the shared manager; committing or cancelling is left to
            // effectPanel_Confirmed and effectPanel_Canceled.
            var panel = new BlurControlPanel() { BitmapSourceMgr = this.BitmapSourceMgr, };
            
            this.EffectControlBarHost.Child = panel;
            this.EffectControlBarHost.Visibility = Visibility.Visible;

            panel.Canceled += effectPanel_Canceled;

            panel.Confirmed += effectPanel_Confirmed;
            _editorWindow.UELog(UELogs.UELogPurpose.UELOGPUR_TOOLCLICKS, "Use blur effect");
        }

        private void SharpenCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var panel = new SharpenControlPanel() { BitmapSourceMgr = this.BitmapSourceMgr };

            this.EffectControlBarHost.Child = panel;
            this.EffectControlBarHost.Visibility = Visibility.Visible;

            panel.Canceled += effectPanel_Canceled;

            panel.Confirmed += effectPanel_Confirmed;
            _editorWindow.UELog(UELogs.UELogPurpose.UELOGPUR_TOOLCLICKS, "Use sharpen effect");
        }

        private void EmbossCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var panel = new EmbossedControlPanel() { BitmapSourceMgr = this.BitmapSourceMgr, };

            this.EffectControlBarHost.Child = panel;
            this.EffectControlBarHost.Visibility = Visibility.Visible;

            panel.Canceled += effectPanel_Canceled;

            panel.Confirmed += effectPanel_Confirmed;       
            _editorWindow.UELog(UELogs.UELogPurpose.UELOGPUR_TOOLCLICKS, "Use emboss effect");
        }

        private void RippleCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The ripple panel also receives the image viewer, since its effect depends on a point
            // chosen on the photo.
            var panel = new RippleControlPanel() { BitmapSourceMgr = this.BitmapSourceMgr, PhotoViewer = this._imageViewer};

            // Turns on the position-changing adorner with a cross cursor; both panel event
            // handlers turn it off again.
            this._imageViewer.EnableAdorner(AdornerType.PositionChanging, Cursors.Cross);

            this.EffectControlBarHost.Child = panel;
            this.EffectControlBarHost.Visibility = Visibility.Visible;

            panel.Canceled += effectPanel_Canceled;

            panel.Confirmed += effectPanel_Confirmed;      
            _editorWindow.UELog(UELogs.UELogPurpose.UELOGPUR_TOOLCLICKS, "Use ripple effect");
        }

        private void PinchCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Like ripple, the pinch panel needs the viewer and the position adorner for choosing
            // its point.
            var panel = new PinchEffectPanel() { BitmapSourceMgr = this.BitmapSourceMgr, PhotoViewer = this._imageViewer };

            this._imageViewer.EnableAdorner(AdornerType.PositionChanging, Cursors.Cross);

            this.EffectControlBarHost.Child = panel;
            this.EffectControlBarHost.Visibility = Visibility.Visible;

            panel.Canceled += effectPanel_Canceled;

            panel.Confirmed += effectPanel_Confirmed;           
            _editorWindow.UELog(UELogs.UELogPurpose.UELOGPUR_TOOLCLICKS, "Use pinch effect");
        }

        private void OilPaintingCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var panel = new OilPaintingControlPanel() { BitmapSourceMgr = this.BitmapSourceMgr,  };
            
            this.EffectControlBarHost.Child = panel;
            this.EffectControlBarHost.Visibility = Visibility.Visible;

            panel.Canceled += effectPanel_Canceled;

            panel.Confirmed += effectPanel_Confirmed;           
            _editorWindow.UELog(UELogs.UELogPurpose.UELOGPUR_TOOLCLICKS, "Use oil painting effect");
        }

        private void ZoomBlurCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var panel = new ZoomBlurPanel() { BitmapSourceMgr = this.BitmapSourceMgr };
            
            this.EffectControlBarHost.Child = panel;
            this.EffectControlBarHost.Visibility = Visibility.Visible;

            panel.Canceled += effectPanel_Canceled;

            panel.Confirmed += effectPanel_Confirmed;         
            _editorWindow.UELog(UELogs.UELogPurpose.UELOGPUR_TOOLCLICKS, "Use zoom blur effect");
        }

        private void BandedSwirlCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var panel = new BandedSwirlPanel() { BitmapSourceMgr = this.BitmapSourceMgr };

            this.EffectControlBarHost.Child = panel;
            this.EffectControlBarHost.Visibility = Visibility.Visible;

            panel.Canceled += effectPanel_Canceled;

            panel.Confirmed += effectPanel_Confirmed;          
            _editorWindow.UELog(UELogs.UELogPurpose.UELOGPUR_TOOLCLICKS, "Use banded swirl effect");
        }

        private void PixelateCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var panel = new PixelateEffectPanel() { BitmapSourceMgr = this.BitmapSourceMgr  };
            
            this.EffectControlBarHost.Child = panel;
            this.EffectControlBarHost.Visibility = Visibility.Visible;

            panel.Canceled += effectPanel_Canceled;

            panel.Confirmed += effectPanel_Confirmed;
            _editorWindow.UELog(UELogs.UELogPurpose.UELOGPUR_TOOLCLICKS, "Use pixelate effect");
        }

        private void BrightExtractCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var panel = new BrightExtractControlPanel() { BitmapSourceMgr = this.BitmapSourceMgr };
            
            this.EffectControlBarHost.Child = panel;
            this.EffectControlBarHost.Visibility = Visibility.Visible;

            panel.Canceled += effectPanel_Canceled;

            panel.Confirmed += effectPanel_Confirmed;
            _editorWindow.UELog(UELogs.UELogPurpose.UELOGPUR_TOOLCLICKS, "Use BrightExtract effect");
        }

       private void ColorKeyAlphaCmd_Executed(object sender, ExecutedRoutedEventArgs e)
       {
           var panel = new ColorKeyAlphaControlPanel() { BitmapSourceMgr = this.BitmapSourceMgr };          
           this.EffectControlBarHost.Child = panel;
           this.EffectControlBarHost.Visibility = Visibility.Visible;

           panel.Canceled += effectPanel_Canceled;
           panel.Confirmed += effectPanel_Confirmed;
           _editorWindow.UELog(UELogs.UELogPurpose.UELOGPUR_TOOLCLICKS, "Use ColorKeyAlpha effect");
       }

       private void ColorToneCmd_Executed(object sender, ExecutedRoutedEventArgs e)
       {
           var panel = new ColorToneControlPanel() { BitmapSourceMgr = this.BitmapSourceMgr };           
           this.EffectControlBarHost.Child = panel;
           this.EffectControlBarHost.Visibility = Visibility.Visible;         

           panel.Canceled += effectPanel_Canceled;
           panel.Confirmed += effectPanel_Confirmed;
           _editorWindow.UELog(UELogs.UELogPurpose.UELOGPUR_TOOLCLICKS, "Use ColorTone effect");
       }

       private void ToonCmd_Executed(object sender, ExecutedRoutedEventArgs e)
       {
           var panel = new ToonPanel() { BitmapSourceMgr = this.BitmapSourceMgr };
           this.EffectControlBarHost.Child = panel;
           this.EffectControlBarHost.Visibility = Visibility.Visible;

           panel.Canceled += effectPanel_Canceled;
           panel.Confirmed += effectPanel_Confirmed;
           _editorWindow.UELog(UELogs.UELogPurpose.UELOGPUR_TOOLCLICKS, "Use Toon effect");
       }
        #endregion

        /// <summary>
        /// Fields are set first, and InitEffectButtonList runs after InitializeComponent because it
        /// reads stackPanelEffects. SizeChanged is subscribed last, so the first layout pass pages
        /// the buttons.
        /// </summary>
        public EffectsToolBar(PhotoEditWindow photoeditorWindow)
        {
            this._editorWindow = photoeditorWindow;
            // The viewer is taken from the window once; later replacement of photoViewer on the
            // window is not seen here.
            this._imageViewer = photoeditorWindow.photoViewer;
            InitializeComponent();
            InitEffectButtonList();
            this.SizeChanged += EffectsToolBar_SizeChanged;
        }
        private void InitEffectButtonList()
        {
            // Counted once; children added to the panel later are not included in paging.
            this._effectButtonCount = this.stackPanelEffects.Children.Count;
            foreach (UIElement child in this.stackPanelEffects.Children)
            {
                // All buttons start collapsed, and the first SizeChanged shows the first page.
                child.Visibility = Visibility.Collapsed;
            }
        }
        private void EffectsToolBar_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Example: a width of 1000 gives 1000 / 90 = 11 buttons after truncation; if there are
            // at most 11, everything fits without scroll buttons.
            this._pageButtonCount = (int)(e.NewSize.Width / ButtonSizeWithMargin);
            if (this._pageButtonCount >= this._effectButtonCount)
            {
                this.buttonScrollLeft.Visibility = Visibility.Collapsed;
                this.buttonScrollRight.Visibility = Visibility.Collapsed;
                // Resets to the first page because every button is visible anyway.
                this._startEffectButtonIndex = 0;
            }
            else
            {
                // With scroll buttons showing, 64 units are reserved, e.g. (1000 - 64) / 90 = 10
                // buttons per page. The start index is kept, so a page may now begin mid-way.
                this._pageButtonCount = (int)((e.NewSize.Width - 2 * PanelMargin) / ButtonSizeWithMargin);
                this.buttonScrollLeft.Visibility = Visibility.Visible;
                this.buttonScrollRight.Visibility = Visibility.Visible;
            }
            UpdateEffectButtonPanel();
        }
        private void UpdateEffectButtonPanel()
        {
            // Shows buttons whose index is in the window [start, start + page) and collapses the
            // rest, so collapsed buttons take no space in the stack panel.
            for (int i = 0; i < this._effectButtonCount; i++)
            {
                if (i >= this._startEffectButtonIndex && i < (this._startEffectButtonIndex + this._pageButtonCount))
                {
                    this.stackPanelEffects.Children[i].Visibility = Visibility.Visible;
                }
                else
                {
                    this.stackPanelEffects.Children[i].Visibility = Visibility.Collapsed;
                }

            }
        }
        //8.Event handler
        private void effectPanel_Confirmed(object sender, RoutedEventArgs e)
        {
            // The adorner is disabled even for panels that never enabled it, so one handler serves
            // every panel.
            this._imageViewer.DisableAdorner();
            this._editorWindow.photoScrollViewer.Cursor = Cursors.Arrow;

            // Hidden rather than Collapsed, so the host keeps its layout space.
            this.EffectControlBarHost.Visibility = Visibility.Hidden;
            // Makes the panel's previewed result permanent through the shared manager.
            this.BitmapSourceMgr.CommitChange();         
        }
        private void effectPanel_Canceled(object sender, RoutedEventArgs e)
        {
            this._imageViewer.DisableAdorner();
            this._editorWindow.photoScrollViewer.Cursor = Cursors.Arrow;

            this.EffectControlBarHost.Visibility = Visibility.Hidden;
            // Discards whatever the panel changed, returning to the last committed bitmap.
            this.BitmapSourceMgr.CancelChange();
        }

        private void buttonScrollLeft_Click(object sender, RoutedEventArgs e)
        {
            // Moves back one page; going below zero wraps to the start of the last page.
            this._startEffectButtonIndex -= this._pageButtonCount;
            if (this._startEffectButtonIndex < 0)
            {
                // Example: 23 buttons with 10 per page gives (22 / 10) * 10 = 20, showing buttons
                // 20 to 22.
                this._startEffectButtonIndex = ((this._effectButtonCount - 1) / this._pageButtonCount) * this._pageButtonCount;
            }
            UpdateEffectButtonPanel();
        }
        private void buttonScrollRight_Click(object sender, RoutedEventArgs e)
        {
            // Moves forward one page; passing the last button wraps to the first page, e.g. 20 +
            // 10 = 30 ≥ 23 gives 0.
            this._startEffectButtonIndex += this._pageButtonCount;
            if (this._startEffectButtonIndex >= this._effectButtonCount)
            {
                this._startEffectButtonIndex = 0;
            }
            UpdateEffectButtonPanel();
        }
    }
}
