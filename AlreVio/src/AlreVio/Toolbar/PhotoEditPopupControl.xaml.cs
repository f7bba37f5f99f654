/*
 * A toolbar popup that edits the selected photo. Once ConnectEvent hooks it to a view, its
 * DataContext becomes the selected RasterGraphic when the view's selection type is Photo, and null
 * otherwise. The replace button runs the shared edit-or-replace command against the active view.
 * The edit-image button writes the photo to a temporary PNG, opens a modal photo editor on that
 * file, and if the editor is accepted, replaces the object from the same file. Editor usage events
 * are passed to the user-experience log only while logging is enabled.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MonetData.ControlProperty;
using MonetData.Enum;
using MonetData.ObjectProperty.Base;
using MonetData.ObjectProperty.ElementProperty;
using MonetEngine;
using MonetShell.Commands;
using AlreVio.HcsUserExperience;
using WpfPhotoEditor;
using WpfPhotoEditor.UserExperience;
using MonetFramework;
using System.IO;

namespace AlreVio.Toolbar
{
    /// <summary>
    /// Interaction logic for PhotoEditPopupControl.xaml
    /// </summary>
    public partial class PhotoEditPopupControl 
                : EditToolbar, IViewEventConsumer
    {
        public PhotoEditPopupControl()
        {
            InitializeComponent();

            // Btn_ReplacePhoto exists only after InitializeComponent has run, so the handler is
            // attached here rather than earlier.
            RegisterEventHandlers();
        }

        private void RegisterEventHandlers()
        {
            Btn_ReplacePhoto.Click += Btn_ReplacePhoto_Click;
        }

        void Btn_ReplacePhoto_Click(object sender, RoutedEventArgs e)
        {
            // The command gets a null parameter and targets whatever view is active when the
            // button is clicked; with no active view the target is null.
            EditCommands.EditTextOrReplaceGraphicCommand.Execute(null, MonetApplication.Me.ActiveView);
        }

        #region IViewEventConsumer Members

        private bool IsViewAvailable
        {
            get
            {
                return !(MonetApplication.Me.ActiveView == null);
            }
        }

        private MonetView ActiveView
        {
            get
            {
                if (!IsViewAvailable)
                    return null;

                return MonetApplication.Me.ActiveView;
            }
        }

        private void PhotoEditor_UELogNotify(object sender, RoutedEventArgs e)
        {
            // A direct cast, so this throws InvalidCastException if the event is raised with plain
            // RoutedEventArgs rather than UEEventArgs.
            UEEventArgs ueArgs = (UEEventArgs)e;
            if (HCSUserExperience.IsEnabled)
            {
                HCSUserExperience.Log(HcsUeEventType.Command, (HcsUeEvent)ueArgs.EventId, ueArgs.EventMessage);
            }
        }

        void view_OnObjectSelectionCleared()
        {
            // CommandLink commands are paused while DataContext changes, so bound values refreshed
            // from the new context are not sent back as commands. InvalidateRequerySuggested then
            // makes WPF recheck CanExecute for the emptied popup.
            CommandLink.PauseAllCommands();

            DataContext = null;

            CommandLink.ResumeAllCommands();
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }

        void view_OnObjectSelected(ObjectPropertyBase selectedElement)
        {
            CommandLink.PauseAllCommands();
            if (MonetApplication.Me.ActiveView.SelectionType == SelectionType.Photo)
            {
                // The `as` cast gives null when the selected element is not a RasterGraphic, which
                // leaves the popup unbound just like the non-photo branch.
                DataContext = selectedElement as RasterGraphic;
            }
            else
            {
                DataContext = null;
            }
            CommandLink.ResumeAllCommands();
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }

        public void ConnectEvent(MonetView view)
        {
            // Each ConnectEvent call must be matched by DisconnectEvent on the same view;
            // connecting twice subscribes both handlers twice.
            view.ObjectSelected += view_OnObjectSelected;
            view.ObjectSelectionCleared += view_OnObjectSelectionCleared;
        }

        public void DisconnectEvent(MonetView view)
        {
            view.ObjectSelected -= view_OnObjectSelected;
            view.ObjectSelectionCleared -= view_OnObjectSelectionCleared;
        }

        #endregion

        private void Btn_EditImage_Click(object sender, RoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                string tempFile = ActiveView.PhotoGraphicController.ExtractGraphicToTempPNGFile();

                PhotoEditWindow window
                     = new PhotoEditWindow(PhotoEditorMode.Standard,
                                           "HCS2012",
                                           Telranix.PrintArtist.InterOp.ConfigReader.LocaleString);

                window.UELogNotify += PhotoEditor_UELogNotify;

                // The editor is handed the temporary PNG path; the replacement below reads back
                // from that same path.
                window.ImageFilename = tempFile;

                window.Owner = MonetApplication.Me.MainWindow;
                // Only an accepted dialog replaces the graphic and deletes the temp file; a
                // cancelled edit leaves the document unchanged.
                if (window.ShowDialog().Value)
                {
                    string path = tempFile;

                    ActiveView.PhotoGraphicController.ReplaceObjectWithGraphic(path, true);

                    // Delete temporary file.
                    File.Delete(path);
                }

                // Detaching after the dialog closes drops the window's reference to this popup's
                // handler.
                window.UELogNotify -= PhotoEditor_UELogNotify;
            }
        }
    }
}
