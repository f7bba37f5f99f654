/*
 * Toolbar control that turns editing commands into changes on the shared BmpSourceMgr and pages
 * its effect buttons to fit its width. Flip, rotate and auto-level transform the current bitmap
 * and commit at once. The other commands put a control panel into EffectControlBarHost, some with
 * an editing adorner on the image viewer, and leave committing or cancelling to the shared
 * Confirmed and Canceled handlers. The handlers use BitmapSourceMgr and EffectControlBarHost
 * without null checks, so both public properties must be assigned before any command runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Telranix.PhotoEffectUILib.Base;
using Telranix.PhotoEffectUILib.Adorners;

namespace WpfPhotoEditor.FunctionBars
{
    /// <summary>
    /// Interaction logic for BasicToolBar.xaml
    /// </summary>
    public partial class BasicToolBar : UserControl
    {
        /// <summary>
        /// Both references come from the window passed to the constructor and are never reassigned.
        /// </summary>
        ImageViewer _imageViewer = null;
        PhotoEditWindow _editorWindow = null;

        /// <summary>
        /// Every panel-opening command replaces this Border's Child, so only the most recently
        /// opened panel is hosted.
        /// </summary>
        public Border EffectControlBarHost { get; set; }
        public BmpSourceMgr BitmapSourceMgr { get; set; }

        /// <summary>
        /// Enables a command only while a manager exists and has an active bitmap; with no image
        /// loaded, commands bound to this handler stay disabled.
        /// </summary>
        private void CommonCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (BitmapSourceMgr != null && BitmapSourceMgr.ActiveBitmapSource != null)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Applies the effect to GetCurrentBitmapSource, stores the result as ActiveBitmapSource
        /// and commits straight away, since no panel is involved to confirm or cancel.
        /// </summary>
        private void FlipVCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var flip = new Telranix.PhotoEffectLibrary.WPFEffects.Flip();
            flip.IsHorizontal = false;

            BitmapSourceMgr.ActiveBitmapSource = flip.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            BitmapSourceMgr.CommitChange();
            _editorWindow.UELog(17, "Flip image vertical");
        }

        private void FlipHCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var flip = new Telranix.PhotoEffectLibrary.WPFEffects.Flip();
            flip.IsHorizontal = true;

            BitmapSourceMgr.ActiveBitmapSource = flip.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            BitmapSourceMgr.CommitChange();
            _editorWindow.UELog(17, "Flip image horizontal");
        }
        /// <summary>
        /// Same immediate apply-and-commit pattern as the flips, with an Angle of -90 degrees.
        /// </summary>
        private void RotateCCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var rotate = new Telranix.PhotoEffectLibrary.WPFEffects.Rotate();
            rotate.Angle = -90.0;

            BitmapSourceMgr.ActiveBitmapSource = rotate.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            BitmapSourceMgr.CommitChange();
            _editorWindow.UELog(17, "Rotate image clockwise");
        }

        /// <summary>
        /// Same pattern with an Angle of +90 degrees.
        /// </summary>
        private void RotateCCCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var rotate = new Telranix.PhotoEffectLibrary.WPFEffects.Rotate();
            rotate.Angle = 90.0;
            BitmapSourceMgr.ActiveBitmapSource = rotate.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            BitmapSourceMgr.CommitChange();
            _editorWindow.UELog(17, "Rotate image counter-clockwise");
        }

        /// <summary>
        /// Opens the crop panel, switches the viewer to a rubber-band selector and sets a cross
        /// cursor on the scroll viewer; the crop is kept or discarded only when the panel raises
        /// Confirmed or Canceled.
        /// </summary>
        private void CropCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var controlPanel = new Telranix.PhotoEffectUILib.ControlPanels.CropControlPanel(_imageViewer, false);
            controlPanel.BitmapSourceMgr = BitmapSourceMgr;

            _imageViewer.EnableAdorner(AdornerType.RUBBER_SELECTOR, Cursors.Cross);
            _editorWindow.photoScrollViewer.Cursor = Cursors.Cross;

            // The selector options are set only if EditAdorner really is a RubberSelector;
            // otherwise the adorner keeps its own defaults.
            var adorner = _imageViewer.EditAdorner as RubberSelector;
            if (adorner != null)
            {
                adorner.CropType = Telranix.PhotoEffectLibrary.WPFEffects.CropType.CROP_RECTANGLE;
                adorner.IsFillSelection = true;
                adorner.IsSupportMoveSelection = true;
                adorner.IsSupportMask = true;
            }

            EffectControlBarHost.Child = controlPanel;
            EffectControlBarHost.Visibility = Visibility.Visible;

            controlPanel.Canceled += effectPanel_Canceled;
            controlPanel.Confirmed += effectPanel_Confirmed;

            _editorWindow.UELog(17, "Crop image");
        }

        /// <summary>
        /// Builds an RGB histogram from the viewer's displayed BitmapSource, derives an automatic
        /// levels effect from it, then applies that effect to the manager's current source and
        /// commits immediately.
        /// </summary>
        private void AutoLevelCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var histogram = new Telranix.PhotoEffectLibrary.Base.HistogramRgb();
            histogram.UpdateHistogram(_imageViewer.BitmapSource);
            var level = histogram.MakeLevelsAuto();

            BitmapSourceMgr.ActiveBitmapSource = level.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            BitmapSourceMgr.CommitChange();
            _editorWindow.UELog(17, "Autofix image");
        }

        /// <summary>
        /// Enables the red-eye adorner but leaves the scroll viewer's cursor unchanged; closing the
        /// panel resets that cursor to Arrow anyway.
        /// </summary>
        private void FixRedEyeCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var controlPanel = new Telranix.PhotoEffectUILib.ControlPanels.RedEyeRemoveControlPanel();
            controlPanel.PhotoViewer = _imageViewer;
            controlPanel.BitmapSourceMgr = BitmapSourceMgr;

            _imageViewer.EnableAdorner(AdornerType.REDEYE, Cursors.Cross);

            EffectControlBarHost.Child = controlPanel;
            EffectControlBarHost.Visibility = Visibility.Visible;

            controlPanel.Canceled += effectPanel_Canceled;
            controlPanel.Confirmed += effectPanel_Confirmed;

            _editorWindow.UELog(15, "Remove red eye for image");
        }

        /// <summary>
        /// Panel-only command: no adorner is enabled, so all editing happens inside the hosted
        /// panel.
        /// </summary>
        private void ColorBalanceCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var controlPanel = new Telranix.PhotoEffectUILib.ControlPanels.ColorBalanceControlPanel();
            controlPanel.BitmapSourceMgr = BitmapSourceMgr;

            EffectControlBarHost.Child = controlPanel;
            EffectControlBarHost.Visibility = Visibility.Visible;

            controlPanel.Canceled += effectPanel_Canceled;
            controlPanel.Confirmed += effectPanel_Confirmed;

            _editorWindow.UELog(16, "Adjust color balance for image");
        }

        private void BrightnessContrastCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var controlPanel = new Telranix.PhotoEffectUILib.ControlPanels.BrightnessContrastControlPanel();
            controlPanel.BitmapSourceMgr = BitmapSourceMgr;

            EffectControlBarHost.Child = controlPanel;
            EffectControlBarHost.Visibility = Visibility.Visible;

            controlPanel.Canceled += effectPanel_Canceled;
            controlPanel.Confirmed += effectPanel_Confirmed;

            _editorWindow.UELog(16, "Adjust contrast for image");
        }

        /// <summary>
        /// Wires the drawing adorner's MouseUp to the panel so it can react to each finished
        /// stroke; if EditAdorner is not a DrawingAdorner, no strokes reach the panel.
        /// </summary>
        private void DrawToolCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var controlPanel = new Telranix.PhotoEffectUILib.ControlPanels.DrawToolPanel();
            controlPanel.PhotoViewer = _imageViewer;
            controlPanel.BitmapSourceMgr = BitmapSourceMgr;

            _imageViewer.EnableAdorner(AdornerType.DRAWING, Cursors.Cross);
            _editorWindow.photoScrollViewer.Cursor = Cursors.Cross;

            var adorner = _imageViewer.EditAdorner as DrawingAdorner;
            if (adorner != null)
            {
                adorner.MouseUp += controlPanel.Adorner_MouseUp;
            }


            EffectControlBarHost.Child = controlPanel;
            EffectControlBarHost.Visibility = Visibility.Visible;

            controlPanel.Canceled += effectPanel_Canceled;
            controlPanel.Confirmed += effectPanel_Confirmed;

            _editorWindow.UELog(17, "Draw on image");
        }

        /// <summary>
        /// Enables the clone adorner and a cross cursor, then hosts the clone panel, which gets
        /// both the viewer and the manager.
        /// </summary>
        private void CloneToolCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var controlPanel = new Telranix.PhotoEffectUILib.ControlPanels.CloneToolPanel();
            controlPanel.PhotoViewer = _imageViewer;
            controlPanel.BitmapSourceMgr = BitmapSourceMgr;

            _imageViewer.EnableAdorner(AdornerType.CLONE, Cursors.Cross);
            _editorWindow.photoScrollViewer.Cursor = Cursors.Cross;

            EffectControlBarHost.Child = controlPanel;
            EffectControlBarHost.Visibility = Visibility.Visible;

            controlPanel.Canceled += effectPanel_Canceled;
            controlPanel.Confirmed += effectPanel_Confirmed;

            _editorWindow.UELog(15, "Use clone tools for image");
        }


        /// <summary>
        /// The resize panel receives the viewer through its constructor; as with the other panels,
        /// the result is committed or cancelled in the shared handlers.
        /// </summary>
        private void ResizeCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var controlPanel = new Telranix.PhotoEffectUILib.ControlPanels.ResizePanel(_imageViewer);
            controlPanel.BitmapSourceMgr = BitmapSourceMgr;

            EffectControlBarHost.Child = controlPanel;
            EffectControlBarHost.Visibility = Visibility.Visible;

            controlPanel.Canceled += effectPanel_Canceled;
            controlPanel.Confirmed += effectPanel_Confirmed;

            _editorWindow.UELog(15, "Resize image");
        }

        /// <summary>
        /// Hosts the transparency panel in the same way as resize, with no adorner enabled here.
        /// </summary>
        private void TransparencyCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var controlPanel = new Telranix.PhotoEffectUILib.ControlPanels.TransparencyControlPanel(_imageViewer);
            controlPanel.BitmapSourceMgr = BitmapSourceMgr;

            EffectControlBarHost.Child = controlPanel;
            EffectControlBarHost.Visibility = Visibility.Visible;

            controlPanel.Canceled += effectPanel_Canceled;
            controlPanel.Confirmed += effectPanel_Confirmed;

            _editorWindow.UELog(15, "Transparency for image");
        }

        #region Construct & Methods

        /// <summary>
        /// Width in pixels that one effect button takes up, margin included; it is used as the
        /// divisor when counting how many buttons fit.
        /// </summary>
        private const int ButtonSizeWithMargin = 80;
        /// <summary>
        /// Pixels reserved on each side for the scroll arrows whenever not every button fits.
        /// </summary>
        private const int PanelMargin = 32;
        /// <summary>
        /// Number of effect buttons, fixed once InitEffectButtonList has run.
        /// </summary>
        int _effectButtonCount = 0;
        /// <summary>
        /// Index of the first visible button; it moves in steps of _pageButtonCount.
        /// </summary>
        int _startEffectButtonIndex = 0;
        int _pageButtonCount = 0;
        
        /// <summary>
        /// InitializeComponent must run before InitEffectButtonList, because stackPanelEffects is
        /// created from XAML. All buttons start hidden until the first SizeChanged shows a page.
        /// </summary>
        public BasicToolBar(PhotoEditWindow photoeditorWindow)
        {
            _editorWindow = photoeditorWindow;
            _imageViewer = photoeditorWindow.photoViewer;

            InitializeComponent();
            InitEffectButtonList();

            SizeChanged += EffectsToolBar_SizeChanged;
        }

        /// <summary>
        /// Shared by every hosted panel: turns off the adorner, restores the arrow cursor, hides
        /// the host and commits the pending change.
        /// </summary>
        private void effectPanel_Confirmed(object sender, RoutedEventArgs e)
        {
            _imageViewer.DisableAdorner();
            _editorWindow.photoScrollViewer.Cursor = Cursors.Arrow;
            EffectControlBarHost.Visibility = Visibility.Collapsed;
            BitmapSourceMgr.CommitChange();
        }

        /// <summary>
        /// Mirror of the Confirmed handler, except that it calls CancelChange to discard the
        /// panel's pending edit.
        /// </summary>
        private void effectPanel_Canceled(object sender, RoutedEventArgs e)
        {
            _imageViewer.DisableAdorner();
            _editorWindow.photoScrollViewer.Cursor = Cursors.Arrow;
            EffectControlBarHost.Visibility = Visibility.Collapsed;
            BitmapSourceMgr.CancelChange();

        }

        /// <summary>
        /// Example with 10 buttons: at 800 px, 800/80 = 10 fits all, so the arrows are hidden and
        /// paging resets. At 700 px, 8 &lt; 10, so the count is recomputed as (700-64)/80 = 7 to
        /// leave room for the arrows. The start index is kept in that case, so a page may begin
        /// mid-list.
        /// </summary>
        private void EffectsToolBar_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            _pageButtonCount = (int)(e.NewSize.Width / ButtonSizeWithMargin);

            if (_pageButtonCount >= _effectButtonCount)
            {
                buttonScrollLeft.Visibility = System.Windows.Visibility.Hidden;
                buttonScrollRight.Visibility = System.Windows.Visibility.Hidden;
                _startEffectButtonIndex = 0;
            }
            else
            {
                _pageButtonCount = (int)((e.NewSize.Width - PanelMargin * 2) / ButtonSizeWithMargin);

                buttonScrollLeft.Visibility = System.Windows.Visibility.Visible;
                buttonScrollRight.Visibility = System.Windows.Visibility.Visible;
            }
            UpdateEffectButtonPanel();
        }

        /// <summary>
        /// Shows buttons whose index lies in the range [start, start + page) and hides the rest; a
        /// page count of 0 hides them all.
        /// </summary>
        private void UpdateEffectButtonPanel()
        {
            for (int i = 0; i < _effectButtonCount; i++)
            {
                if (i >= _startEffectButtonIndex && i < (_startEffectButtonIndex + _pageButtonCount))
                {
                    stackPanelEffects.Children[i].Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    stackPanelEffects.Children[i].Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Hides the buttons instead of collapsing them, so they keep their layout space.
        /// </summary>
        private void InitEffectButtonList()
        {
            _effectButtonCount = stackPanelEffects.Children.Count;

            foreach (UIElement b in stackPanelEffects.Children)
            {
                b.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Steps back one page, and from the first page wraps to the start of the last page. With
        /// 10 buttons and a page of 3, a start of 0 becomes -3, then (9/3)*3 = 9, showing only
        /// button 9.
        /// </summary>
        private void buttonScrollLeft_Click(object sender, RoutedEventArgs e)
        {
            _startEffectButtonIndex -= _pageButtonCount;
            if (_startEffectButtonIndex < 0)
                _startEffectButtonIndex = _pageButtonCount > 0 ? ((_effectButtonCount - 1) / _pageButtonCount) * _pageButtonCount : 0;
            UpdateEffectButtonPanel();
        }

        /// <summary>
        /// Steps forward one page and wraps to 0 once past the end. With 10 buttons and a page of
        /// 3, a start of 9 becomes 12 and is then reset to 0; with a page of 0 the index never
        /// moves.
        /// </summary>
        private void buttonScrollRight_Click(object sender, RoutedEventArgs e)
        {
            _startEffectButtonIndex += _pageButtonCount;
            if (_startEffectButtonIndex >= _effectButtonCount)
                _startEffectButtonIndex = 0;
            UpdateEffectButtonPanel();
        }
        #endregion


        





    }
}
