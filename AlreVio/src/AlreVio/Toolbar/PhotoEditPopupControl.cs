/*
 * Toolbar popup for a selected photo. It follows the active view's selection once ConnectEvent has
 * subscribed it, and binds its DataContext to the selected raster graphic only while the selection
 * type is Photo. Replace runs the shared edit/replace command on the active view. Edit exports the
 * graphic to a temporary PNG, opens the photo editor on it modally and, when the user confirms,
 * replaces the graphic with that file and deletes it. While the editor is open, its usage events
 * are forwarded to the user-experience log if that logging is enabled.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using MonetFramework;

using MonetEngine;

using MonetData;
using MonetData.Enum;
using MonetData.ObjectProperty;
using MonetData.ObjectProperty.Base;
using MonetData.ObjectProperty.ElementProperty;
using AlreVio.ZenmezoUserExperience;


namespace AlreVio.Toolbar
{   
    /// <summary>
    /// Interaction logic for PhotoEditPopupControl.xaml
    /// </summary>
    public partial class PhotoEditPopupControl : EditToolbar, IViewEventConsumer
    {
        public PhotoEditPopupControl()
            : base()
        {
            InitializeComponent();
            RegisterEventHandlers();
        }

        #region Private Methods

        private void RegisterEventHandlers()
        {
            this.Btn_ReplacePhoto.Click += new RoutedEventHandler(this.Btn_ReplacePhoto_Click);
        }

        private void Btn_ReplacePhoto_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The parameter is null and the target is the active view, so the command acts on
            // whatever that view has selected.
            MonetShell.Commands.EditCommands.EditTextOrReplaceGraphicCommand.Execute(null, MonetApplication.Me.ActiveView);
        }

        private bool IsViewAvailable
        {
            get
            {
                return !(MonetApplication.Me.ActiveView == null);
            }
        }

        /// <summary>
        /// Yields null when no view is active, which lets Btn_EditImage_Click test it instead of
        /// reaching into MonetApplication.Me.ActiveView directly.
        /// </summary>
        private MonetView ActiveView
        {
            get
            {
                if(!IsViewAvailable)
                {
                    return null;
                }
                return MonetApplication.Me.ActiveView;
            }
        }

        /// <summary>
        /// Be careful when modifying names as they are logged and log data
        /// is used to generate graphs and reports.
        /// </summary>
        private void PhotoEditor_UELogNotify(object sender, RoutedEventArgs e)
        {
            // The direct cast means any RoutedEventArgs that is not a UEEventArgs throws
            // InvalidCastException here.
            WpfPhotoEditor.UserExperience.UEEventArgs ueea = (WpfPhotoEditor.UserExperience.UEEventArgs)e;
            if (ZENMEZOUserExperience.IsEnabled)
            {
                // EventId is cast straight to ZenmezoUeEvent, so the editor's event ids and that
                // enum's values must match.
                ZENMEZOUserExperience.Log(ZenmezoUeEventType.Command, (ZenmezoUeEvent)ueea.EventId, ueea.EventMessage);
            }
        }

        #endregion

        #region IViewEventConsumer Members

        private void view_OnObjectSelectionCleared()
        {
            // DataContext changes between PauseAllCommands and ResumeAllCommands;
            // InvalidateRequerySuggested then makes WPF re-query every command's CanExecute
            // against the new context.
            MonetShell.Commands.CommandLink.PauseAllCommands();
            this.DataContext = null;
            MonetShell.Commands.CommandLink.ResumeAllCommands();
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }

        private void view_OnObjectSelected(ObjectPropertyBase selectedElement)
        {
            MonetShell.Commands.CommandLink.PauseAllCommands();
            // Even for a photo selection, the as cast gives null when the selected element is not
            // a RasterGraphic.
            if (MonetApplication.Me.ActiveView.SelectionType == SelectionType.Photo)
            {
                this.DataContext = selectedElement as RasterGraphic;
            }
            else
            {
                this.DataContext = null;
            }
            MonetShell.Commands.CommandLink.ResumeAllCommands();
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }

        public void ConnectEvent(MonetView view)
        {
            view.ObjectSelected += new MonetView.ObjectSelectEventHandler(view_OnObjectSelected);
            view.ObjectSelectionCleared += new MonetView.ObjectSelectionClearedEventHandler(view_OnObjectSelectionCleared);
        }

        /// <summary>
        /// Removing with new delegate instances works because delegates compare equal by target and
        /// method; pass the same view that was given to ConnectEvent.
        /// </summary>
        public void DisconnectEvent(MonetView view)
        {
            view.ObjectSelected -= new MonetView.ObjectSelectEventHandler(view_OnObjectSelected);
            view.ObjectSelectionCleared -= new MonetView.ObjectSelectionClearedEventHandler(view_OnObjectSelectionCleared);
        }

        #endregion

        private void Btn_EditImage_Click(object sender, RoutedEventArgs e)
        {
            if(ActiveView != null)
            {
                // The editor is given this file path, so after a confirmed dialog the same path
                // holds the edited image, which replaces the graphic before the file is deleted.
                string temp = ActiveView.PhotoGraphicController.ExtractGraphicToTempPNGFile();
                WpfPhotoEditor.PhotoEditWindow pew = new WpfPhotoEditor.PhotoEditWindow(WpfPhotoEditor.PhotoEditorMode.SingleImage, "ZENMEZO2012", Telranix.PrintArtist.InterOp.ConfigReader.LocaleString);
                pew.UELogNotify += new RoutedEventHandler(this.PhotoEditor_UELogNotify);
                pew.ImageFilename = temp;

                pew.Owner = MonetApplication.Me.MainWindow;
                // ShowDialog blocks until the editor closes; casting the nullable result to bool
                // counts only true as a confirmation.
                bool? result = pew.ShowDialog();

                if ((bool)result)
                {
                    string imagePath = temp;
                    ActiveView.PhotoGraphicController.ReplaceObjectWithGraphic(imagePath, true);
                    System.IO.File.Delete(imagePath);
                }

                // After this the editor instance no longer calls back into this popup.
                pew.UELogNotify -= new RoutedEventHandler(this.PhotoEditor_UELogNotify);
            }            
        }     
    }
}
