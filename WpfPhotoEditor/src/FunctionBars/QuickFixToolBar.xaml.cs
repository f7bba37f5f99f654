/*
 * Hosts the quick-fix commands (crop, auto-level, red-eye removal, resize and transparency) over
 * the window's image viewer and a shared bitmap manager. Auto-level changes and commits the image
 * at once. The other commands put an effect panel into the shared EffectControlBarHost border and
 * wait for that panel to raise Confirmed or Canceled. Both events lead to one cleanup path, which
 * removes the adorner, resets the cursor and hides the host, then commits or discards the change
 * in the manager. The owner must set EffectControlBarHost and BitmapSourceMgr after construction,
 * because the handlers use them without null checks.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;

using CommonUtilLibrary;
using Telranix.PhotoEffectLibrary.Base;
using Telranix.PhotoEffectLibrary.WPFEffects;
using Telranix.PhotoEffectUILib;
using Telranix.PhotoEffectUILib.Base;
using Telranix.PhotoEffectUILib.Adorners;
using Telranix.PhotoEffectUILib.ControlPanels;
using WpfPhotoEditor.UserExperience;

namespace WpfPhotoEditor.FunctionBars
{
    /// <summary>
    /// QuickFixToolBar.xaml 的交互逻辑
    /// </summary>
    public partial class QuickFixToolBar : UserControl
    {
        #region member variables
        /// <summary>
        /// Taken from the editor window in the constructor; every panel and adorner works on this
        /// same viewer.
        /// </summary>
        private ImageViewer _imageViewer;
        private PhotoEditWindow _editorWindow;
        #endregion

        #region event handlers

        /// <summary>
        /// to decide if the editng command could be invoked
        /// </summary>
        private void CommonCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Every bound command stays disabled until a manager exists and holds an active
            // bitmap, so the Executed handlers can use BitmapSourceMgr without checking it.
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
        /// Handles the requrest of cropping image and inovked CropControlPanel
        /// </summary>
        private void CropCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CropControlPanel panel = new CropControlPanel(_imageViewer, true);

            panel.BitmapSourceMgr = this.BitmapSourceMgr;

            // Only crop sets the scroll viewer's cursor here, but both close handlers reset it to
            // Arrow.
            _imageViewer.EnableAdorner(AdornerType.RubberBand, Cursors.Cross);
            _editorWindow.photoScrollViewer.Cursor = Cursors.Cross;

            // If the enabled adorner is not a RubberSelector, the cast yields null and the
            // selection options are left as they are.
            RubberSelector selector = _imageViewer.EditAdorner as RubberSelector;
            if (selector != null)
            {
                selector.IsFillSelection = true;
                selector.IsSupportMoveSelection = true;
                selector.IsSupportMask = true;
            }

            // Setting Child replaces any panel already shown, so the host shows one panel at a
            // time.
            EffectControlBarHost.Child = panel;
            EffectControlBarHost.Visibility = Visibility.Visible;

            panel.Canceled += effectPanel_Canceled;
            panel.Confirmed += effectPanel_Confirmed;

            // Tool_Crop has the same numeric value as other tools, so only the text tells these
            // log entries apart.
            _editorWindow.UELog((int)UEEventIDs.Tool_Crop, "Crop image");
        }

        /// <summary>
        /// Handles the requrest of auto-level image command
        /// </summary>
        private void AutoLevelCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The histogram is built from the image the viewer shows, but the levels are applied
            // to the manager's current bitmap.
            HistogramRgb histomgr = new HistogramRgb();

            histomgr.UpdateHistogram(_imageViewer.BitmapSource);

            Level level = histomgr.MakeLevelsAuto();

            // There is no panel and no cancel step: the result becomes the active bitmap and is
            // committed at once.
            BitmapSourceMgr.ActiveBitmapSource = level.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
            BitmapSourceMgr.CommitChange();

            _editorWindow.UELog((int)UEEventIDs.Tool_AutoFix, "Autofix image");
        }

        /// <summary>
        /// Remove red eye in image
        /// </summary>
        private void FixRedEyeCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            RedEyeRemoveControlPanel panel = new RedEyeRemoveControlPanel();

            panel.PhotoViewer = _imageViewer;
            panel.BitmapSourceMgr = this.BitmapSourceMgr;

            // A crosshair marks the points for red-eye removal; unlike crop, the scroll viewer's
            // cursor is not changed.
            _imageViewer.EnableAdorner(AdornerType.Crosshair, Cursors.Cross);

            EffectControlBarHost.Child = panel;
            EffectControlBarHost.Visibility = Visibility.Visible;

            panel.Canceled += effectPanel_Canceled;
            panel.Confirmed += effectPanel_Confirmed;

            _editorWindow.UELog((int)UEEventIDs.Tool_RemoveRedEye, "Remove red eye for image");
        }

        /// <summary>
        /// Handles the requrest of resizing image command
        /// </summary>
        private void ResizeCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Resize and transparency enable no adorner, so DisableAdorner on close has no adorner
            // of theirs to remove.
            ResizePanel panel = new ResizePanel(_imageViewer);
            panel.BitmapSourceMgr = this.BitmapSourceMgr;

            EffectControlBarHost.Child = panel;
            EffectControlBarHost.Visibility = Visibility.Visible;

            panel.Canceled += effectPanel_Canceled;
            panel.Confirmed += effectPanel_Confirmed;

            _editorWindow.UELog((int)UEEventIDs.Tool_Resize, "Resize image");
        }

        /// <summary>
        /// Handles the requrest of transparency command
        /// </summary>
        private void TransparencyCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            TransparencyControlPanel panel = new TransparencyControlPanel(_imageViewer);
            panel.BitmapSourceMgr = this.BitmapSourceMgr;

            EffectControlBarHost.Child = panel;
            EffectControlBarHost.Visibility = Visibility.Visible;

            panel.Canceled += effectPanel_Canceled;
            panel.Confirmed += effectPanel_Confirmed;

            _editorWindow.UELog((int)UEEventIDs.Tool_Transparency, "Transparency for image");
        }
        #endregion

        #region properties
        /// <summary>
        /// Set by the owner after construction; these are the shared panel host and the image state
        /// that every command changes.
        /// </summary>
        public Border EffectControlBarHost { get; set; }
        public BmpSourceMgr BitmapSourceMgr { get; set; }
        #endregion

        public QuickFixToolBar(PhotoEditWindow photoeditorWindow)
        {
            _editorWindow = photoeditorWindow;

            //get photo viewer from the photo editor window
            _imageViewer = photoeditorWindow.photoViewer;
            
            InitializeComponent();
        }

        #region private methods

        /// <summary>
        /// Confirm keeps the panel's edit: CommitChange stores what the panel left in the manager.
        /// </summary>
        private void effectPanel_Confirmed(object sender, RoutedEventArgs e)
        {
            _imageViewer.DisableAdorner();
            _editorWindow.photoScrollViewer.Cursor = Cursors.Arrow;
            EffectControlBarHost.Visibility = Visibility.Hidden;
            BitmapSourceMgr.CommitChange();
        }

        /// <summary>
        /// Cancel runs the same UI cleanup as confirm, then CancelChange discards the panel's
        /// uncommitted edit.
        /// </summary>
        private void effectPanel_Canceled(object sender, RoutedEventArgs e)
        {
            _imageViewer.DisableAdorner();
            _editorWindow.photoScrollViewer.Cursor = Cursors.Arrow;
            EffectControlBarHost.Visibility = Visibility.Hidden;
            BitmapSourceMgr.CancelChange();
        }
        #endregion
    }
}
