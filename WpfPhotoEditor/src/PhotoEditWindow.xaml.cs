/*
 * Hosts a photo editor window whose image state lives in a shared bitmap manager (a singleton also
 * handed to the three toolbars), with an image viewer inside a scroll viewer and a zoom slider.
 * The constructors apply the theme and, when needed, the language before the XAML is built. On
 * load the toolbars are created, the starting tab is chosen, any given image is loaded and fitted,
 * and an optional start command is run. Undo and redo check both the viewer and the manager.
 * Saving and closing act differently in standalone mode (file dialogs, drag-and-drop) and embedded
 * mode (overwrite the given file, optionally as a dialog).
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Windows.Input;

using Microsoft.Win32;
using System.IO;
using System.Reflection;

using Telranix.PhotoEffectUILib.Base;

using WpfPhotoEditor.FunctionBars;

namespace WpfPhotoEditor
{
    /// <summary>
    /// Interaction logic for PhotoEditWindow.xaml
    /// </summary>
    public partial class PhotoEditWindow : System.Windows.Window
    {
        #region Private Members

        /// <summary>
        /// The three toolbars are created in OnWindowLoaded, not in the constructor, so they stay
        /// null until the window has loaded; TabControl_SelectionChanged and ExecuteStartCommand
        /// use them.
        /// </summary>
        private BasicToolBar _basicToolbar;
        private EffectsToolBar _effectsToolbar;
        private QuickFixToolBar _quickFixToolbar;
        private BmpSourceMgr _bmpSourceMgr;
        private PhotoEditorMode _mode;
        /// <summary>
        /// True only between the ShowDialog override and OnClosed; it guards every DialogResult
        /// assignment, because setting DialogResult on a window not shown modally throws.
        /// </summary>
        private bool _showingAsDialog;
        /// <summary>
        /// Set by OnSaveImage so that, in embedded mode, Window_Closing skips its save prompt.
        /// </summary>
        private bool _inClosing;
        private PhotoEditorFunctionCategory _visibleCategory;
        private bool _showCategoryExclusive;
        /// <summary>
        /// Name of a public static field on EffectCommands, looked up by reflection in
        /// ExecuteStartCommand once the window has loaded.
        /// </summary>
        private string StartCommand;
        /// <summary>
        /// Tells OnZoomValueChanged whether a slider change should resize the viewer;
        /// UpdateZoomSlider clears it so that its own slider update leaves the fitted size alone.
        /// </summary>
        private bool _isNeedResize;

        #endregion

        #region Event

        public static readonly RoutedEvent UELogNotifyEvent = EventManager.RegisterRoutedEvent(
            "UELogNotify", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PhotoEditWindow));

        // Provide CLR accessors for the event
        public event RoutedEventHandler UELogNotify
        {
            add { AddHandler(UELogNotifyEvent, value); }
            remove { RemoveHandler(UELogNotifyEvent, value); }
        }

        internal void UELog(int eventId, string message)
        {
            // The routed event bubbles from this window, so handlers are attached through
            // UELogNotify on the window itself or on an element above it.
            UserExperience.UEEventArgs args = new WpfPhotoEditor.UserExperience.UEEventArgs(UELogNotifyEvent, eventId, message);
            RaiseEvent(args);
        }
		
        #endregion

        #region Command Bindings handling

        private void RedoCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Redo is offered when either the viewer or the manager can redo, and never while
            // either of them is null.
            if (_bmpSourceMgr != null && photoViewer != null)
            {
                if (photoViewer.CanRedo() == true)
                {
                    e.CanExecute = true;
                }
                else
                {
                    e.CanExecute = _bmpSourceMgr.CanRedo();
                }
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void UndoCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Same rule as redo: either the viewer or the manager having a step to undo enables
            // the command.
            if (_bmpSourceMgr != null && photoViewer != null)
            {
                if (photoViewer.CanUndo() == true)
                {
                    e.CanExecute = true;
                }
                else
                {
                    e.CanExecute = _bmpSourceMgr.CanUndo();
                }
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void RedoCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Redo tries the manager's history before the viewer's, while undo tries the viewer's
            // first; a full garbage collection is forced after each manager step.
            if (_bmpSourceMgr.CanRedo())
            {
                _bmpSourceMgr.Redo();
                GC.Collect();
            }
            else
            {
                if (photoViewer.CanRedo())
                    photoViewer.Redo();
            }
        }

        private void UndoCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Viewer-level undo takes priority; the manager is only asked when the viewer has
            // nothing left to undo.
            if (photoViewer.CanUndo() == true)
            {
                photoViewer.Undo();
            }
            else
            {
                if (_bmpSourceMgr.CanUndo())
                {
                    _bmpSourceMgr.Undo();
                    GC.Collect();
                }
            }
        }

        private void ShowHelpCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            string appDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string chmName = "Photopower.chm";
            // Plain concatenation, so the help path is correct only when ApplicationBase ends with
            // a directory separator.
            string fullPath = appDir + chmName;
            // check if the chm file is there.
            if (!File.Exists(fullPath))
            {
                // The message is formatted with the help file's name only, not its full path.
                CommonUtilLibrary.UI.StyleMessageBox.Show(
                    string.Format(StringFinder.StrDict["strPhotoPowerWindow_StringFormat_HelpNotInstalled"], chmName),
                    StringFinder.StrDict["strPhotoPower_ProductName"]);
                return;
            }

            WpfHelpViewer.MainWindow wnd = new WpfHelpViewer.MainWindow(fullPath, false);
            // Setting the owner keeps the help window above the editor and closes it when the
            // editor closes.
            wnd.Owner = this;

            try
            {
                wnd.Show();
            }
            catch (System.Exception /*exp*/)
            {

            }
        }

        #endregion

        #region ctor & init

        public string ImageFilename
        {
            get;
            set;
        }
        public PhotoEditWindow(PhotoEditorMode mode, 
            string resourcePath,
            string language)
        {
            _mode = mode;
            _showingAsDialog = false;
            // Every window gets the same manager instance, so images and history are shared by all
            // editor windows in the process.
            _bmpSourceMgr = BmpSourceMgr.SingletonInstance;
            // The XAML binds photoViewer's Source to the manager's ActiveBitmapSource, so every
            // load, undo or redo through the manager updates the viewer.
            this.DataContext = _bmpSourceMgr;
            
            // remove the "Standalone" theme, which makes the app crash when embeding.
            if (_mode == PhotoEditorMode.Standalone)
            {
                // Runs before ApplyTheme, which in standalone mode merges the new theme into these
                // same application resources.
                Application.Current.Resources.MergedDictionaries.Clear();
            }

            if (string.IsNullOrEmpty(StringFinder.StrDict["strPhotoPower_ProductName"]))
            {
                // The language pack is loaded only when the product-name string looks up empty;
                // otherwise strings already in place are reused.
                this.ApplyLanguage(language);
            }
            
            // Theme and language are merged before InitializeComponent so their resources already
            // exist when the XAML is loaded.
            this.ApplyTheme(resourcePath);

            InitializeComponent();

            // Any theme path containing "HCS" hides the cancel-and-return button.
            if (resourcePath.Contains("HCS"))
            {
                btnCancelAndReturn.Visibility = Visibility.Collapsed;
            }
        }

        public PhotoEditWindow(PhotoEditorMode mode,
            string resourcePath,
            string language,
            PhotoEditorFunctionCategory cat,
            bool exclusive,
            string commandName) : this(mode, resourcePath, language)
        {
            // Used in OnWindowLoaded to pick the starting tab and to choose the toolbar that
            // receives the start command; leaving it at None selects the Quick tab and gives the
            // command no target.
            _visibleCategory = cat;
            _showCategoryExclusive = exclusive;

            StartCommand = commandName;
        }

        #endregion

        #region Theme/Language files, help

        private void ApplyTheme(string themeName)
        {
            string url = string.Format("/WpfPhotoEditor;component/Themes/{0}/Theme.xaml", themeName);
            Uri resourceDict = new Uri(url, UriKind.Relative);
            // Loads a compiled XAML resource dictionary through a pack URI relative to this
            // assembly, e.g. theme "X" loads Themes/X/Theme.xaml.
            ResourceDictionary xaml = Application.LoadComponent(resourceDict) as ResourceDictionary;

            // HACK: 首先是pan cursor, 这个资源我们只能通过hardcode的方式, 用stream的方式读进来, 
            // 因为现在没办法通过资源引用来设置
            Assembly ass = Assembly.GetAssembly(typeof(PhotoEditWindow));
 
            // The pan cursor is read from an embedded resource stream instead of from the theme
            // dictionary.
            using (Stream cs = ass.GetManifestResourceStream("WpfPhotoEditor.Themes.Share.Pan.cur"))
            {
                Cursor resourceCursor = new Cursor(cs);
                if (resourceCursor != null)
                {
                    try
                    {
                        // ResourceDictionary.Add throws when the key is already present, as it is
                        // when a second window is built; the catch ignores that case and the first
                        // cursor stays.
                        Application.Current.Resources.Add("PanCursor", resourceCursor);
                    }
                    catch (Exception /*exp*/)
                    {

                    }
                }
            }

            if (xaml != null)
            {
                if (PhotoEditorMode.Embeded == _mode)
                {
                    // Embedded mode keeps the theme in this window's own resources, replacing
                    // whatever was merged there, and leaves the host application's resources
                    // untouched.
                    this.Resources.MergedDictionaries.Clear();
                    this.Resources.MergedDictionaries.Add(xaml);
                }
                else if (PhotoEditorMode.Standalone == _mode)
                {
                    Application.Current.Resources.MergedDictionaries.Add(xaml);
                }
            }
        }

        private void ApplyLanguage(string languageName)
        {
            string url = string.Format("/WpfPhotoEditor;component/LanguagePack/{0}/Strings.xaml", languageName);
            Uri resourceDict = new Uri(url, UriKind.Relative);
            ResourceDictionary xaml = Application.LoadComponent(resourceDict) as ResourceDictionary;
            if (xaml != null)
            {
                // Always merged at application level, whatever the mode.
                Application.Current.Resources.MergedDictionaries.Add(xaml);
            }
        }

        #endregion

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
        }

        private void PhotoEditWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Requires Ctrl alone; Ctrl+Shift or Ctrl+Alt do not zoom.
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (e.Key == Key.OemPlus || e.Key == Key.Add)
                {
                    _isNeedResize = true;
                    // Zooming in and then out does not return to the start: 1.0 becomes 1.15, then
                    // 1.15 × 0.85 = 0.9775; the slider also clamps the result to its range.
                    zoomSlider.Value *= 1.15;
                    e.Handled = true;
                    return;
                }
                else if (e.Key == Key.OemMinus || e.Key == Key.Subtract)
                {
                    _isNeedResize = true;
                    zoomSlider.Value *= 0.85;
                    e.Handled = true;
                    return;
                }
            }
        }

        private void PhotoEditWindow_Drop(object sender, DragEventArgs e)
        {
            try
            {
                string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];

                // Only the first dropped file is loaded; the rest are ignored.
                if (files != null && files.Length > 0 && !string.IsNullOrEmpty(files[0]))
                {
                    _bmpSourceMgr.LoadImage(files[0]);
                    this.FitImageIntoViewer();
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        private void OnWindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Check if no image was opened
            if (photoViewer != null && photoViewer.BitmapSource != null && photoScrollViewer != null)
            {
                // Check we already fit-in image
                if (photoScrollViewer.ScrollableWidth > 0
                    || photoScrollViewer.ScrollableHeight > 0)
                {
                    // Do nothing if image fit-in viewer
                    return;
                }
                this.FitImageIntoViewer();
            }
        }

        protected override void OnClosed(System.EventArgs e)
        {
            base.OnClosed(e);
            _showingAsDialog = false;
        }

        public new Nullable<bool> ShowDialog()
        {
            _showingAsDialog = true;
            // Throws if ImageFilename is null or the file is missing, before the window is shown.
            FileInfo fi = new FileInfo(ImageFilename);
            // Integer division by 1,048,576 means files of 52,428,800 bytes or more are refused:
            // 52,428,799 bytes gives 49 and is allowed.
            if ((fi.Length / (1024 * 1024)) >= 50)
            {
                CommonUtilLibrary.UI.StyleMessageBox.Show(StringFinder.StrDict["strPhotoPowerWindow_ImageSizeConstrain"],
                    StringFinder.StrDict["strPhotoPower_ProductName"]);
                return false;
            }

            // Because this method hides Window.ShowDialog with new, the size check and flag only
            // apply when it is called through a PhotoEditWindow reference.
            return base.ShowDialog();
        }
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // Init function bars
            _basicToolbar = new BasicToolBar(this);
            // Each toolbar receives the shared manager and the border of its own tab, where it
            // places effect panels.
            _basicToolbar.BitmapSourceMgr = _bmpSourceMgr;
            _basicToolbar.EffectControlBarHost = this.effectControlPanelHost_Edit;

            _effectsToolbar = new EffectsToolBar(this);
            _effectsToolbar.BitmapSourceMgr = _bmpSourceMgr;
            _effectsToolbar.EffectControlBarHost = this.effectControlPanelHost_Effects;

            _quickFixToolbar = new QuickFixToolBar(this);
            _quickFixToolbar.BitmapSourceMgr = _bmpSourceMgr;
            _quickFixToolbar.EffectControlBarHost = this.effectControlPanelHost_Quick;

            functionBarHost_Quick.Child = _quickFixToolbar;
            functionBarHost_Edit.Child = _basicToolbar;
            functionBarHost_Effects.Child = _effectsToolbar;

            // Subscribed before a tab is selected, so an initial selection change may already run
            // TabControl_SelectionChanged, which relies on the toolbars built above.
            _tabToolbar.SelectionChanged += new SelectionChangedEventHandler(TabControl_SelectionChanged);
            if (PhotoEditorFunctionCategory.None == _visibleCategory)
            {
                _QuickTabItem.IsSelected = true;
            }
            else
            {
                TabItem t1 = null;
                TabItem t2 = null;

                if (PhotoEditorFunctionCategory.Quick == this._visibleCategory)
                {
                    _QuickTabItem.IsSelected = true;
                    t1 = _EffectsTabItem;
                    t2 = _EditTabItem;
                }
                else if (PhotoEditorFunctionCategory.Edit == this._visibleCategory)
                {
                    _EditTabItem.IsSelected = true;
                    t1 = _QuickTabItem;
                    t2 = _EffectsTabItem;
                }
                else
                {
                    // Any category other than None, Quick or Edit selects the Effects tab.
                    _EffectsTabItem.IsSelected = true;
                    t1 = _QuickTabItem;
                    t2 = _EditTabItem;
                }

                if (_showCategoryExclusive)
                {
                    // In exclusive mode the two tabs not chosen are collapsed, leaving only the
                    // chosen category reachable.
                    t1.Visibility = Visibility.Collapsed;
                    t2.Visibility = Visibility.Collapsed;
                }
            }

            photoViewer.TargetUpdated += new EventHandler<DataTransferEventArgs>(OnPhotoViewerImageUpdated);
            this.KeyDown += new KeyEventHandler(PhotoEditWindow_KeyDown);
            
            // If we're in standalone mode, allow drag-n-drop
            if (_mode == PhotoEditorMode.Standalone)
            {
                this.AllowDrop = true;
                this.Drop += new DragEventHandler(PhotoEditWindow_Drop);

                this.menuStandAlone.Visibility = Visibility.Visible;
            }
            else
            {
                this.menuStandAlone.Visibility = Visibility.Collapsed;
            }

            if (!string.IsNullOrEmpty(ImageFilename))
            {
                // The image is loaded before the start command runs, so that command acts on this
                // image.
                _bmpSourceMgr.LoadImage(ImageFilename);
                this.FitImageIntoViewer();
            }
            
            // Find if the strat command exists
            if (!string.IsNullOrEmpty(StartCommand))
            {
                this.ExecuteStartCommand();
            }
        }

        private void ExecuteStartCommand()
        {
            // Reflection over EffectCommands' public static fields, so StartCommand must match a
            // field name exactly.
            FieldInfo field = typeof(EffectCommands).GetField(StartCommand);
            RoutedCommand cmd = field.GetValue(null) as RoutedCommand;
            if (cmd != null)
            {
                IInputElement target = null;
                // get the target
                if (PhotoEditorFunctionCategory.Edit == this._visibleCategory)
                {
                    target = this._basicToolbar;
                }
                else if (PhotoEditorFunctionCategory.Quick == this._visibleCategory)
                {
                    target = this._quickFixToolbar;
                }
                else if (PhotoEditorFunctionCategory.Effects == this._visibleCategory)
                {
                    target = this._effectsToolbar;
                }

                try
                {
                    cmd.Execute(null, target);
                }
                catch (Exception/* exp*/)
                {

                }
            }
        }
        private void FitImageIntoViewer()
        {
            if (photoViewer == null || photoViewer.BitmapSource == null)
            {
                return;
            }

            // Each side is capped by the visible area and by the image at maximum zoom; e.g. a
            // 100×50 image, a maximum of 4 and an 800×600 view give 400×200.
            double photoWidth = Math.Min(photoScrollViewer.ActualWidth,
                photoViewer.BitmapSource.PixelWidth * zoomSlider.Maximum);
            double photoHeight = Math.Min(photoScrollViewer.ActualHeight,
                photoViewer.BitmapSource.PixelHeight * zoomSlider.Maximum);

            Size newsize = new Size(photoWidth, photoHeight);
            // Clearing Width and Height lets the viewer size itself within newsize; the forced
            // Measure and Arrange make ActualWidth and ActualHeight valid at once, and these are
            // then pinned as fixed sizes.
            photoViewer.Width = Double.NaN;
            photoViewer.Height = Double.NaN;
            photoViewer.Measure(newsize);
            photoViewer.Arrange(new Rect(newsize));
            photoViewer.Width = photoViewer.ActualWidth;
            photoViewer.Height = photoViewer.ActualHeight;
            // Brings the slider in line with the fitted scale without resizing the viewer again.
            UpdateZoomSlider(photoViewer);
            
            // Makes WPF ask Undo and Redo again whether they can execute, since a newly loaded
            // image changes both answers.
            CommandManager.InvalidateRequerySuggested();
        }

        // Image Updated, try to update the display
        private void OnPhotoViewerImageUpdated(object sender, DataTransferEventArgs e)
        {
            if (photoViewer == null || photoViewer.BitmapSource == null)
            {
                return;
            }

            // If the "zoom value" didn't changed, just force an update to the photo size
            if (zoomSlider.Value == zoomSlider.Maximum)
            {
                zoomSlider.Value -= 0.001;
                zoomSlider.Value += 0.001;
            }
            else
            {
                zoomSlider.Value += 0.001;
                zoomSlider.Value -= 0.001;
            }
        }

        private void OnOpenImage(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = StringFinder.StrDict["strPhotoPowerWindow_OpenFileFilter"];
            ofd.Title = StringFinder.StrDict["strPhotoPowerWindow_OpenImageFile__"];
            Nullable<bool> ret = ofd.ShowDialog();

            if (ret.HasValue && (bool)ret)
            {
                _bmpSourceMgr.LoadImage(ofd.FileName);
                this.FitImageIntoViewer();
            }
        }

        private void UpdateZoomSlider(ImageViewer photoViewer)
        {
            if (photoViewer != null && photoViewer.BitmapSource != null)
            {
                _isNeedResize = false;
                // avoid the dithering
                double value = photoViewer.ActualWidth / photoViewer.BitmapSource.PixelWidth;
                // This assignment raises the slider's change event while the resize flag is false,
                // so that event resets the flag instead of resizing.
                zoomSlider.Value = value;
            }
        }

        private void OnSaveImage(object sender, RoutedEventArgs e)
        {
            // Effect cancellation is not allowed in the case of Exit HCS
            // The _inClosing flag is in charge of solving this problem
            _inClosing = true;

            this.SaveImage();

            // In embedded mode the window is closed once the image is saved.
            if (this._mode == PhotoEditorMode.Embeded)
                this.Close();
        }

        private void OnQuit(object sender, RoutedEventArgs e)
        {
            if (_showingAsDialog)
            {
                // Setting DialogResult closes a modal window by itself; the Close below covers the
                // non-modal case.
                DialogResult = false;
            }

            this.Close();
        }

        // update the photo size according to the zoom amount
        private void OnZoomValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (_isNeedResize 
                && photoViewer != null && photoViewer.BitmapSource != null)
            {
                // Size is pixel size times zoom, e.g. 4000×3000 at 0.25 gives 1000×750.
                Size newsize = new Size(photoViewer.BitmapSource.PixelWidth * e.NewValue,
                    photoViewer.BitmapSource.PixelHeight * e.NewValue);
                photoViewer.Width = newsize.Width;
                photoViewer.Height = newsize.Height;
            }

            // Restored after every change, so only the single change that follows UpdateZoomSlider
            // is skipped.
            _isNeedResize = true;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            /// check if current use is saving or editing.
            if (_mode == PhotoEditorMode.Embeded
                && _inClosing)
            {
                // An embedded save already wrote the image, so closing goes ahead without asking.
                return;
            }

            /// Standalone mode
            if (_bmpSourceMgr.IsImageDirty())
            {
                // Yes saves and closes, No closes without saving, and Cancel keeps the window
                // open.
                MessageBoxResult ret = CommonUtilLibrary.UI.StyleMessageBox.Show(StringFinder.StrDict["strPhotoPowerWindow_SaveChange"],
                    StringFinder.StrDict["strPhotoPower_ProductName"],
                    MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                if (ret == MessageBoxResult.Yes)
                {
                    this.SaveImage();
                }
                else if (ret == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }
        private void Confirm()
        {
            Border hostBorder = null;
            if (_QuickTabItem.IsSelected)
            {
                hostBorder = this.effectControlPanelHost_Quick;
            }
            else if (_EditTabItem.IsSelected)
            {
                hostBorder = this.effectControlPanelHost_Edit;
            }
            else if (_EffectsTabItem.IsSelected)
            {
                hostBorder = this.effectControlPanelHost_Effects;
            }
            // Only a visible effect panel in the selected tab's host is confirmed, applying its
            // pending effect to the image.
            if (hostBorder != null && hostBorder.Child != null
                && hostBorder.Visibility == Visibility.Visible
                && hostBorder.Child is EffectPanelBase)
            {
                EffectPanelBase panel = (hostBorder.Child as EffectPanelBase);
                panel.OnConfirmed(this, null);
            }
        }
        private void SaveImage()
        {
            if (photoViewer != null && photoViewer.BitmapSource != null)
            {
                // Confirming first makes a pending effect part of the saved image.
                Confirm();

                if (this._mode == PhotoEditorMode.Standalone)
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = StringFinder.StrDict["strPhotoPowerWindow_SaveFileFilter"];
                    sfd.Title = StringFinder.StrDict["strPhotoPowerWindow_SaveImageFile__"];
                    Nullable<bool> ret = sfd.ShowDialog();

                    if (ret.HasValue && (bool)ret)
                    {
                        _bmpSourceMgr.SaveImage(sfd.FileName, true);
                    }
                }
                else
                {
                    // Embedded mode overwrites the file the window was opened with.
                    _bmpSourceMgr.SaveImage(ImageFilename, false);
                    if (_showingAsDialog)
                    {
                        // As a dialog, this closes the window and returns true to the caller of
                        // ShowDialog.
                        DialogResult = true;
                    }
                }
            }
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles from nested selectors, so the source check limits the
            // handling below to the tab control's own changes.
            e.Handled = true;
            if (e.Source != this._tabToolbar)
            {
                return;
            }

            // Pending edits are committed to the manager before the effect panels are removed, so
            // switching tabs keeps them.
            _bmpSourceMgr.CommitChange();

            this._basicToolbar.EffectControlBarHost.Visibility = Visibility.Hidden;
            this._basicToolbar.EffectControlBarHost.Child = null;

            this._effectsToolbar.EffectControlBarHost.Visibility = Visibility.Hidden;
            this._effectsToolbar.EffectControlBarHost.Child = null;

            this._quickFixToolbar.EffectControlBarHost.Visibility = Visibility.Hidden;
            this._quickFixToolbar.EffectControlBarHost.Child = null;

            this.photoViewer.DisableAdorner();
            this.photoScrollViewer.Cursor = Cursors.Arrow;
        }

        private void btnCancelAndReturn_Click(object sender, RoutedEventArgs e)
        {
            // Close still goes through Window_Closing, so unsaved changes are still prompted for.
            this.Close();
        }
    }
}
