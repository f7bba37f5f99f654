using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MonetData.Enum;
using MonetEngine;
using MonetEngine.Controller;
using MonetFramework;
using AlreVio.NavigationPages;

namespace AlreVio
{
    /// <summary>
    /// Main part of the main window: the named elements of Shell.xaml, the constructor, the view
    /// hookup and the editing, arranging, text and zoom command handlers.
    /// </summary>
    public partial class Shell : Window
    {
        #region Named elements of Shell.xaml

        // The build's own generated part of Shell.xaml is not compiled (Shell.xaml.Designer.cs
        // holds InitializeComponent and Connect), so the fields it would declare are declared here.
        internal System.Windows.Controls.Grid pageHome;
        internal AlreVio.NavigationPages.BrowserPage pageBrowser;
        internal AlreVio.NavigationPages.StickerPage pageSticker;
        internal AlreVio.NavigationPages.ArtStudioPage pageArtStudio;
        internal AlreVio.NavigationPages.SearchThemePage pageSearch;
        internal AlreVio.NavigationPages.PrintPreviewPage pagePrint;
        internal AlreVio.NavigationPages.ECardPage pageEmail;
        internal AlreVio.NavigationPages.SavedProjectsPage pageProjects;
        internal System.Windows.Controls.Menu MainMenuBar;
        internal System.Windows.Controls.MenuItem FileMenu;
        internal System.Windows.Controls.MenuItem menuItemNewTemplate;
        internal System.Windows.Controls.MenuItem menuItemOpenDocument;
        internal System.Windows.Controls.MenuItem menuItemSaveDocument;
        internal System.Windows.Controls.MenuItem menuItemSaveAsDocument;
        internal System.Windows.Controls.MenuItem menuItemExportAsPDF;
        internal System.Windows.Controls.MenuItem menuItemConfigTwoSidedPriting;
        internal System.Windows.Controls.MenuItem menuItemPrintSetup;
        internal System.Windows.Controls.MenuItem menuItemPrint;
        internal System.Windows.Controls.MenuItem menuItemSend;
        internal System.Windows.Controls.MenuItem menuItemExit;
        internal System.Windows.Controls.MenuItem menuItemEdit;
        internal System.Windows.Controls.MenuItem _editPhotoMenuitem;
        internal System.Windows.Controls.MenuItem menuItemObject;
        internal System.Windows.Controls.MenuItem menuItemCenter;
        internal System.Windows.Controls.MenuItem menuItemOrder;
        internal System.Windows.Controls.MenuItem menuItemArrange;
        internal System.Windows.Controls.MenuItem menuItemFlip;
        internal System.Windows.Controls.MenuItem menuItemCards;
        internal System.Windows.Controls.MenuItem birthdays;
        internal System.Windows.Controls.MenuItem holidays;
        internal System.Windows.Controls.MenuItem special_days;
        internal System.Windows.Controls.MenuItem day_by_day;
        internal System.Windows.Controls.MenuItem CardPacksitem;
        internal System.Windows.Controls.MenuItem Ecards;
        internal System.Windows.Controls.MenuItem menuItemProjects;
        internal System.Windows.Controls.MenuItem _3DProjects;
        internal System.Windows.Controls.MenuItem Announcements;
        internal System.Windows.Controls.MenuItem Bookmarks;
        internal System.Windows.Controls.MenuItem Business_Cards;
        internal System.Windows.Controls.MenuItem Calendars;
        internal System.Windows.Controls.MenuItem Certificates;
        internal System.Windows.Controls.MenuItem ColoringCards;
        internal System.Windows.Controls.MenuItem Envelopes;
        internal System.Windows.Controls.MenuItem Family_Trees;
        internal System.Windows.Controls.MenuItem Gift_Tags;
        internal System.Windows.Controls.MenuItem Holiday_Newsletters;
        internal System.Windows.Controls.MenuItem Invitations;
        internal System.Windows.Controls.MenuItem Labels;
        internal System.Windows.Controls.MenuItem Matching_Sets;
        internal System.Windows.Controls.MenuItem Note_Cards;
        internal System.Windows.Controls.MenuItem Ornaments;
        internal System.Windows.Controls.MenuItem Party_Sets;
        internal System.Windows.Controls.MenuItem Photo_Cards;
        internal System.Windows.Controls.MenuItem Photo_Collages;
        internal System.Windows.Controls.MenuItem Photo_Frames;
        internal System.Windows.Controls.MenuItem Post_Cards;
        internal System.Windows.Controls.MenuItem Puzzles;
        internal System.Windows.Controls.MenuItem Recipe_Cards;
        internal System.Windows.Controls.MenuItem SchoolSigns;
        internal System.Windows.Controls.MenuItem Scrapbook_Pages;
        internal System.Windows.Controls.MenuItem Stationery;
        internal System.Windows.Controls.MenuItem Stickers;
        internal System.Windows.Controls.MenuItem menuItemTools;
        internal System.Windows.Controls.MenuItem menuItemKidStuff;
        internal System.Windows.Controls.MenuItem miHQPrinting;
        internal System.Windows.Controls.MenuItem miSaveinfo;
        internal System.Windows.Controls.MenuItem miDisplayLogos;
        internal System.Windows.Controls.MenuItem menuItemResetSignature;
        internal System.Windows.Controls.MenuItem menuItemSetSignature;
        internal System.Windows.Controls.MenuItem menuItemClearSignature;
        internal System.Windows.Controls.MenuItem menuItemSuggestMatchEnvelope;
        internal System.Windows.Controls.MenuItem menuItemHelp;
        internal System.Windows.Controls.MenuItem menuItemZENMEZOHelp;
        internal System.Windows.Controls.MenuItem menuItemZENMEZOManual;
        internal System.Windows.Controls.MenuItem menuItemVideoTutorial;
        internal System.Windows.Controls.MenuItem menuItemContactUs;
        internal System.Windows.Controls.MenuItem itemZENMEZOOnline;
        internal System.Windows.Controls.MenuItem miRegisterOnline;
        internal System.Windows.Controls.MenuItem miUpgradeNow;
        internal System.Windows.Controls.MenuItem itemClearESDCache;
        internal System.Windows.Controls.MenuItem itemAboutCardStudio;
        internal System.Windows.Controls.MenuItem DesignerMenu;

        private bool _contentLoaded;

        #endregion

        /// <summary>
        /// Background colour of the workspace around the page in the preview views the dialogs
        /// open.
        /// </summary>
        private Color _clrWorkspace = Color.FromRgb(0xE0, 0xE0, 0xE0);

        /// <summary>
        /// Raised when the edit toolbar preference changes; the art studio's selection toolbars
        /// (EditToolbar) show or hide with it.
        /// </summary>
        public event EditToolbarVisibleChangedHandler EditToolbarVisibleChanged;

        public Shell()
        {
            InitializeComponent();
            BindCommands();

            // The engine's dialogs and windows are owned by this window.
            MonetApplication.Me.MainWindow = this;
            MonetApplication.Me.ActiveViewChanged += new MonetApplication.OnActiveViewChangedDelegate(OnActiveViewChanged);
            // The view's right-click menu.
            MonetApplication.Me.RegisterContextMenuManager(new PrintArtistNetShell.MyContextMenuManager());

            // The designer tools are offered only in designer mode.
            DesignerMenu.Visibility = UserPreferenceController.ApplicationDesignerMode ? Visibility.Visible : Visibility.Collapsed;

            ContentRendered += new EventHandler(Shell_ContentRendered);
        }

        /// <summary>
        /// True once the window has first been drawn and nothing else pops up over the start; the
        /// home page plays its opening animation only from then on.
        /// </summary>
        public static bool DoneStartupPopup { get; private set; }

        /// <summary>
        /// The home page starts hidden; it is shown once the window has been drawn, and becoming
        /// visible begins its opening animation.
        /// </summary>
        private void Shell_ContentRendered(object sender, EventArgs e)
        {
            ContentRendered -= new EventHandler(Shell_ContentRendered);
            DoneStartupPopup = true;

            foreach (HomePage homePage in pageHome.Children.OfType<HomePage>())
            {
                homePage.Visibility = Visibility.Visible;
            }
        }

        #region Active view

        /// <summary>
        /// The view being edited (set by the art studio), or null.
        /// </summary>
        public MonetView ActiveView
        {
            get
            {
                return MonetApplication.Me.ActiveView;
            }
        }

        public bool IsViewAvailable
        {
            get
            {
                return ActiveView != null;
            }
        }

        /// <summary>
        /// A new active view changes what every command can do and which document the title names.
        /// </summary>
        private void OnActiveViewChanged(MonetView view)
        {
            UpdateAppTitle();
            CommandManager.InvalidateRequerySuggested();
        }

        private void AddCommandBinding(ICommand command, CanExecuteRoutedEventHandler canExecute, ExecutedRoutedEventHandler executed)
        {
            // CommandBinding takes the executed handler before canExecute.
            this.CommandBindings.Add(new CommandBinding(command, executed, canExecute));
        }

        #endregion

        #region Window and menu events

        /// <summary>
        /// Closing asks the studio first while it holds a view (kept behind the print preview and
        /// the e-card page too; it may offer to save); when it refuses, the window stays open.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            EndPhotoFrameEditing.DoIt();
            if (pageArtStudio.ActiveView != null)
            {
                if (!pageArtStudio.CanLeave())
                {
                    e.Cancel = true;
                    return;
                }
                pageArtStudio.LeaveArtStudio();
            }

            MonetApplication.Me.UnregisterContextMenuManager();
        }

        /// <summary>
        /// The home page has no document: when it shows, the title and the commands are refreshed.
        /// </summary>
        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                UpdateAppTitle();
                CommandManager.InvalidateRequerySuggested();
            }
        }

        /// <summary>
        /// The Object menu's submenus have no command of their own, so they are enabled here from
        /// what the selection allows. Opening a nested submenu bubbles here too and is ignored.
        /// </summary>
        private void menuItemObject_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            if (!ReferenceEquals(e.OriginalSource, menuItemObject))
                return;

            bool hasSelection = IsViewAvailable && (ActiveView.SelectionType != SelectionType.SELECTION_NONE);
            menuItemCenter.IsEnabled = hasSelection && ActiveView.ObjectAlignController.CanCenterBoth();
            menuItemOrder.IsEnabled = hasSelection && (ActiveView.ObjectZOrderController.CanBringToFront() || ActiveView.ObjectZOrderController.CanBringForward()
                                                    || ActiveView.ObjectZOrderController.CanSendBackward() || ActiveView.ObjectZOrderController.CanSendToBack());
            menuItemArrange.IsEnabled = hasSelection;
            menuItemFlip.IsEnabled = hasSelection && ActiveView.ShapeEffectController.CanSetFlip();
        }

        /// <summary>
        /// Every item of the Cards menu leaves the current page for the browser, so photo-frame
        /// editing is ended as soon as the menu opens.
        /// </summary>
        private void menuItemCards_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            if (!ReferenceEquals(e.OriginalSource, menuItemCards))
                return;

            EndPhotoFrameEditing.DoIt();
        }

        #endregion

        #region Helpers used by the pages

        /// <summary>
        /// Places the page images side by side, top-aligned, on a white background: the picture
        /// of a project that has several pages.
        /// </summary>
        public System.Drawing.Bitmap CombineImages(StringCollection files)
        {
            System.Drawing.Image[] images = new System.Drawing.Image[files.Count];
            try
            {
                int width = 0;
                int height = 0;
                for (int i = 0; i < files.Count; i++)
                {
                    images[i] = System.Drawing.Image.FromFile(files[i]);
                    width += images[i].Width;
                    height = Math.Max(height, images[i].Height);
                }

                System.Drawing.Bitmap combined = new System.Drawing.Bitmap(width, height);
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(combined))
                {
                    g.Clear(System.Drawing.Color.White);
                    int x = 0;
                    foreach (System.Drawing.Image image in images)
                    {
                        g.DrawImage(image, new System.Drawing.Rectangle(x, 0, image.Width, image.Height));
                        x += image.Width;
                    }
                }
                return combined;
            }
            finally
            {
                foreach (System.Drawing.Image image in images)
                {
                    if (image != null)
                        image.Dispose();
                }
            }
        }

        /// <summary>
        /// The video tutorial plays in the Flash player; it is installed when its ActiveX control
        /// is registered.
        /// </summary>
        public bool IsFlashInstalled()
        {
            return Type.GetTypeFromProgID("ShockwaveFlash.ShockwaveFlash") != null;
        }

        #endregion

        #region Arrange commands

        public void SetObjectsAlignVerticallyCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                ActiveView.ObjectAlignController.DoAlignVertically();
            }
        }

        private void SetObjectsAlignVerticallyCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && ActiveView.ObjectAlignController.CanAlignVertically();
            e.Handled = true;
        }

        public void MaximizeCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                ActiveView.ObjectController.DoObjectMaximize();
            }
        }

        /// <summary>
        /// Like the toolbar's move and resize commands, maximize is enabled with delete.
        /// </summary>
        private void MaximizeCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && ActiveView.ObjectController.CanDeleteSelection();
            e.Handled = true;
        }

        public void GroupObjectsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                ActiveView.ObjectGroupController.DoGroupObjects();
            }
        }

        private void GroupObjectsCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && ActiveView.ObjectGroupController.CanGroupObjects();
            e.Handled = true;
        }

        public void UngroupObjectsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                ActiveView.ObjectGroupController.DoUngroupObjects();
            }
        }

        private void UngroupObjectsCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && ActiveView.ObjectGroupController.CanUngroupObjects();
            e.Handled = true;
        }

        public void SetFlipVerticalCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                ActiveView.ShapeEffectController.DoSetFlipVertical();
            }
        }

        private void SetFlipVerticalCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && ActiveView.ShapeEffectController.CanSetFlip();
            e.Handled = true;
        }

        public void SetFlipHorizontalCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                ActiveView.ShapeEffectController.DoSetFlipHorizontal();
            }
        }

        private void SetFlipHorizontalCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && ActiveView.ShapeEffectController.CanSetFlip();
            e.Handled = true;
        }

        #endregion

        #region Text commands

        public void SetTextVerticalAlignmentCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                // The parameter is a boxed VertAlignment, as the context menu and the alignment
                // page pass it.
                ActiveView.TextController.DoSetVerticalAlignment((VertAlignment)e.Parameter);
            }
        }

        private void SetTextVerticalAlignmentCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && (ActiveView.SelectionType == SelectionType.SELECTION_TEXT);
            e.Handled = true;
        }

        #endregion

        #region Zoom commands

        /// <summary>
        /// Shared by the six zoom commands.
        /// </summary>
        private void ZoomCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable;
            e.Handled = true;
        }

        private void FitToWindowCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
                ActiveView.ZoomController.DoFitToWindow();
            e.Handled = true;
        }

        private void SetActualSizeCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
                ActiveView.ZoomController.DoSetActualSize();
            e.Handled = true;
        }

        private void ZoomOnSelectionCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
                ActiveView.ZoomController.DoZoomOnSelection();
            e.Handled = true;
        }

        /// <summary>
        /// The parameter is the zoom in percent, as a number or as text such as "150%". A parameter
        /// that is not a number leaves the zoom unchanged.
        /// </summary>
        private void DoZoomCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null && e.Parameter != null)
            {
                string text = Convert.ToString(e.Parameter, CultureInfo.InvariantCulture).Trim().TrimEnd('%');
                double percent;
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out percent))
                {
                    ActiveView.ZoomController.DoZoom(percent);
                }
            }
            e.Handled = true;
        }

        private void ZoomInCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
                ActiveView.ZoomController.DoZoomIn();
            e.Handled = true;
        }

        private void ZoomOutCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
                ActiveView.ZoomController.DoZoomOut();
            e.Handled = true;
        }

        #endregion

        #region View preferences

        /// <summary>
        /// Keeps the menu item's check mark on the active view's setting.
        /// </summary>
        private void DisplayCardLogos_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            MenuItem item = e.Parameter as MenuItem;
            if (item != null && IsViewAvailable)
            {
                item.IsChecked = ActiveView.DisplayCardLogos;
            }
            e.CanExecute = IsViewAvailable;
            e.Handled = true;
        }

        /// <summary>
        /// A checkable menu item passes itself and its new check mark gives the state; without one
        /// the state is toggled.
        /// </summary>
        private void DisplayCardLogos_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                MenuItem item = e.Parameter as MenuItem;
                ActiveView.DisplayCardLogos = (item != null) ? item.IsChecked : !ActiveView.DisplayCardLogos;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Keeps the check mark of the menu item (the view's context menu or the View menu) on the
        /// preference.
        /// </summary>
        private void SetRulersVisibleCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            MenuItem item = e.Parameter as MenuItem;
            if (item != null)
            {
                item.IsChecked = UserPreferenceController.RulersVisible;
            }
            e.CanExecute = IsViewAvailable;
            e.Handled = true;
        }

        /// <summary>
        /// The rulers item passes itself, so its new check mark gives the state; without a menu
        /// item the state is toggled.
        /// </summary>
        private void SetRulersVisibleCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MenuItem item = e.Parameter as MenuItem;
            UserPreferenceController.RulersVisible = (item != null) ? item.IsChecked : !UserPreferenceController.RulersVisible;
            e.Handled = true;
        }

        /// <summary>
        /// Keeps the menu item's check mark on the preference.
        /// </summary>
        private void SetEditToobarVisibleCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            MenuItem item = e.Parameter as MenuItem;
            if (item != null)
            {
                item.IsChecked = UserPreferenceController.EditToolbarVisible;
            }
            e.CanExecute = true;
            e.Handled = true;
        }

        /// <summary>
        /// The toolbar's "do not show" box passes nothing and toggles the shown toolbar off; the
        /// menu item passes itself and gives the state by its new check mark.
        /// </summary>
        private void SetEditToobarVisibleCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MenuItem item = e.Parameter as MenuItem;
            UserPreferenceController.EditToolbarVisible = (item != null) ? item.IsChecked : !UserPreferenceController.EditToolbarVisible;

            if (EditToolbarVisibleChanged != null)
            {
                EditToolbarVisibleChanged(UserPreferenceController.EditToolbarVisible);
            }
            e.Handled = true;
        }

        #endregion
    }
}
