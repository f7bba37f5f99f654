/*
 * Handles the main window's routed commands and the path by which project files are opened and
 * saved. Before OpenDocument or OpenCopyDocument hands a project to the engine loader,
 * FixDFT090886 reads the file's first line. It then rewrites one embedded shape path in XML
 * projects in place, and may warn about other projects. Each command is a pair of handlers: the
 * CanExecute side enables it from App.IsTrial, IsViewAvailable and the active view's controllers,
 * and the Executed side forwards to those controllers, usually after EndPhotoFrameEditing.DoIt.
 * Open and Save As share the remembered folder in the application settings, so a folder chosen in
 * one dialog becomes the starting folder of the other.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Telranix.PrintArtist.InterOp;
using MonetData.Enum;
using MonetEngine;
using MonetEngine.Controller;
using MonetFramework;
using AlreVio.ZenmezoUserExperience;
using AlreVio.WinForms;
using AlreVio.Windows;
using MSDialog = Microsoft.Win32;

namespace AlreVio
{
 
    /// <summary>
    /// Interaction logic for Shell.xaml
    /// </summary>
    public partial class Shell : Window
    {
        #region  F I X   D 0 9 0 8 8 6 ---  D F T _ 0 9 0 8 8 6



        /// <summary>
        /// Classifies the project from its first line only. Example: a first line "&lt;?xml ..."
        /// gives isXML true and isVer11 false, so the file is rewritten and no warning shows; a
        /// first line starting "&lt;PADocumentRoot" gives the reverse, so nothing happens; any
        /// other first line leaves both false, and the earlier-version warning appears when
        /// checkVersion is true. Every exception is caught and only written to the debug output, so
        /// the caller goes on to open the file. That includes an empty file, where ReadLine returns
        /// null and StartsWith throws.
        /// </summary>
        private static void FixDFT090886(string path, bool checkVersion)
        {
            try
            {
                bool isXML = false;

                // Starts true and is cleared unless the first line opens with the document-root
                // element; an XML declaration line always clears it, since no line can start with
                // both prefixes.
                bool isVer11 = true;

                // The first read only classifies the file; this reader is closed before the same
                // path is opened again for the rewrite and later overwritten.
                using (StreamReader sr = new StreamReader(path))
                {
                    string line = sr.ReadLine();

                    if (line.StartsWith("<?xml"))
                    {
                        isXML = true;
                    }

                    if (!line.StartsWith("<PADocumentRoot"))
                    {
                        isVer11 = false;
                    }
                    sr.Dispose();
                }


                // The XML branch always reads the whole file through, even when the shape path
                // doesn't occur in it.
                if (isXML)
                {
                    bool found = false;

                    // The rewritten text goes to a fresh temp file, so the project is only
                    // overwritten after the whole file has been read and written; the temp file is
                    // deleted whether or not anything was replaced.
                    string tempFile = System.IO.Path.GetTempFileName();



                    using (System.IO.StreamReader sr = new System.IO.StreamReader(path))
                    {

                        using (System.IO.StreamWriter outfile = new System.IO.StreamWriter(tempFile))
                        {

                            string line = "";
                            // Lines are written back with WriteLine, so a rewritten project gets
                            // StreamWriter's default UTF-8 encoding and line terminator.
                            while ((line = sr.ReadLine()) != null)
                            {
                                // The match is exact, including case and backslashes, and Replace
                                // swaps every occurrence on a matching line.
                                if (line.Contains(@"Shapes\Basic Shape\0000087260.emf"))
                                {
                                    line = line.Replace(@"Shapes\Basic Shape\0000087260.emf", @"Shapes\Basic Shape\0000021345.emf");
                                    found = true;
                                }

                                outfile.WriteLine(line);
                            }
                        }

                        sr.Dispose();
                    }

                    // The project is overwritten only when at least one line changed, so a file
                    // without the old path keeps its bytes and last-write time.
                    if (found)
                    {
                        System.IO.File.Copy(tempFile, path, true);
                    }
                    System.IO.File.Delete(tempFile);


                }
                // Reached only when the first line is neither an XML declaration nor the
                // document-root element; opening a copy passes checkVersion false and suppresses
                // the warning.
                if (!isVer11 && !isXML)
                {
                    if (checkVersion)
                    {

                        AlreVio.Windows.StyleMessageBox.Show("This project was created with an earlier version of Festiva Designer. Modifying it in this version may render the project unusable in the earlier version. You can however continue to use this project in the current version.");

                    }
                }
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Opens a project for editing: the file on disk is patched first with the earlier-version
        /// warning enabled, then the engine loader opens it.
        /// </summary>
        public static MonetDocument OpenDocument(string filePath)
        {
            FixDFT090886(filePath, true);

            return MonetDocument.OpenDocument(filePath);
        }

        /// <summary>
        /// Same patching step as OpenDocument but without the version warning, followed by the
        /// engine's copy loader.
        /// </summary>
        public static MonetDocument OpenCopyDocument(string filePath)
        {
            FixDFT090886(filePath, false);

            return MonetDocument.OpenCopyDocument(filePath);
        }


        #region Open Command
        /// <summary>
        /// Shows the file picker and, on OK, opens the chosen file in the art studio. The starting
        /// folder is the remembered open/save folder, or the user's documents folder when none is
        /// stored.
        /// </summary>
        public void OpenBrowseFile()
        {
            using (OpenFileDialogWithPreview importDlg = new OpenFileDialogWithPreview())
            {
                importDlg.InitialDirectory = string.IsNullOrEmpty(PrintArtistNetShell.Properties.Settings.Default.DefOpenSavePath) ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) : PrintArtistNetShell.Properties.Settings.Default.DefOpenSavePath;
                importDlg.FileDlgCaption = App.StrDict["strOpenFile"];
                importDlg.FileDlgCheckFileExists = true;
                // Designer mode gets its own filter list, and the .lyt rejection below is skipped
                // for it.
                if (UserPreferenceController.ApplicationDesignerMode)
                {
                    importDlg.FileDlgFilter = App.StrDict["strDesignerModeOpenFileList"];
                }
                else
                {
                    importDlg.FileDlgFilter = App.StrDict["strOpenFileList"];
                }




                // The preview dialog returns a Windows Forms DialogResult rather than WPF's
                // nullable bool.
                if (System.Windows.Forms.DialogResult.OK == importDlg.ShowDialog())
                {
                    if (!UserPreferenceController.ApplicationDesignerMode)
                    {
                        // Lower-cased first, so ".LYT" or ".Lyt" is rejected too; outside designer
                        // mode a layout file produces a warning and the method returns without
                        // navigating or remembering the folder.
                        string fileName = importDlg.MSDialog.FileName.ToLower();
                        if (fileName.EndsWith(".lyt"))
                        {
                            string txtOpenProjectFailed = App.StrDict["strCannotOpenLytFile"];
                            StyleMessageBox.Show(txtOpenProjectFailed, App.StrDict["strWarning"]);
                            return;
                        }
                    }
                    // The folder is stored in two places: the settings value that seeds both the
                    // open and save dialogs, and the user-preference folder set below.
                    PrintArtistNetShell.Properties.Settings.Default.DefOpenSavePath = Path.GetDirectoryName(importDlg.MSDialog.FileName);
                    App.NavigationService.GotoArtStudio(importDlg.MSDialog.FileName);

                    FileInfo thumbFileInfo = new FileInfo(importDlg.MSDialog.FileName);
                    UserPreferenceController.LastSaveAndOpenFolder = thumbFileInfo.Directory.FullName;

                }
            }
        }

        private void OpenCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            EndPhotoFrameEditing.DoIt();
            OpenBrowseFile();
            e.Handled = true;
        }

        private void OpenCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Opening is simply disabled during a trial, rather than showing the upgrade prompt as
            // Art Studio and Save do.
            e.CanExecute = !App.IsTrial;
            e.Handled = true;
        }
        #endregion
        #region GoHomeCommand

        private void GoHomeCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            App.NavigationService.GotoHome();
            e.Handled = true;
        }
        private void GoBackCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }
        private void GoBackCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The wait cursor covers only the synchronous GoBack call; the previous cursor is then
            // put back.
            Cursor saveCursor = Cursor;
            Cursor = Cursors.Wait;
            App.NavigationService.GoBack();
            Cursor = saveCursor;
            e.Handled = true;
        }
        private void GoHomeCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        #endregion
        #region EventPlannerCommand
        private void EventPlannerCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (App.IsTrial)
            {
                ShowUpgradePromptWindow();
                return;
            }
            else
            {
                // Both values come from the same config section. If either is missing or empty,
                // or the planner is not found there, the user is told it is not installed.
                string workingDirectory = ConfigReader.GetConfigValue(@"Event Planner\Installer", "InstallPath") as string;
                string fileToStart = ConfigReader.GetConfigValue(@"Event Planner\Installer", "PLNExecutablePath") as string;

                // Existence is checked on the combined install path and file name, while the
                // process is started with the bare file name and the install folder as its working
                // directory.
                if (!string.IsNullOrEmpty(workingDirectory) && !string.IsNullOrEmpty(fileToStart)
                    && File.Exists(Path.Combine(workingDirectory, fileToStart)))
                {
                    ProcessStartInfo pinfo = new ProcessStartInfo();
                    pinfo.FileName = fileToStart;
                    pinfo.WorkingDirectory = workingDirectory;
                    Process.Start(pinfo);
                }
                else
                {
                    StyleMessageBox.Show(App.StrDict["strEventPlannerNotInstalled"]);
                }
            }
            e.Handled = true;
        }

        private void EventPlannerCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }
        #endregion
        #region HelpCommand
        /// <summary>
        /// Picks a help topic id and shows it. A null parameter means a menu call, and the topic
        /// follows whichever navigation state is current, compared by reference; an int is used as
        /// is, and a string is parsed. A parameter of any other type keeps the default topic 1.
        /// </summary>
        private void HelpCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // by default show the 'Getting Started' help stuff.
            int topicNumber = 1;

            // if no context parameter, then it was called from the menu
            if (e.Parameter == null)
            {
                // If on the home page, then show the 'About' help of the application
                if (ReferenceEquals(App.NavigationService.HomeState, App.NavigationService.CurrentState)) topicNumber = 3;

                // If on the Browser/Wizard page, then show the 'About Wizard' help
                else if (ReferenceEquals(App.NavigationService.BrowserState, App.NavigationService.CurrentState)) topicNumber = 21;

                // If on the Art Studio page, then show the 'About The Art Studio' help
                else if (ReferenceEquals(App.NavigationService.ArtStudioState, App.NavigationService.CurrentState)) topicNumber = 45;

                // If on the Email page, then show the 'About E-Mail' help
                else if (ReferenceEquals(App.NavigationService.EmailState, App.NavigationService.CurrentState)) topicNumber = 40;

                // If on the Print page, then show the 'About Print' help
                else if (ReferenceEquals(App.NavigationService.PrintState, App.NavigationService.CurrentState)) topicNumber = 31;

                // If on the Search page, then show the 'About Search' help
                else if (ReferenceEquals(App.NavigationService.SearchState, App.NavigationService.CurrentState)) topicNumber = 68;

                // If on the Sticker page, then show the 'About Stickers' help
                else if (ReferenceEquals(App.NavigationService.StickerState, App.NavigationService.CurrentState)) topicNumber = 98;

                // If on the Projects page, then show the 'About Projects' help
                else if (ReferenceEquals(App.NavigationService.ProjectsState, App.NavigationService.CurrentState)) topicNumber = 100;
            }
            // If from the keyboard and the help is on an 'Art Studio' window, then find the id of the window
            // and pass in. If the window does not have a topic id, then the above default is used.
            else if (e.Parameter is int)
            {
                topicNumber = (int)e.Parameter;
            }
            else if (e.Parameter is string)
            {
                // int.TryParse always assigns its out value, so a non-numeric string such as "abc"
                // leaves topicNumber at 0, not at the default 1.
                int.TryParse(e.Parameter as string, out topicNumber);
            }

            Win32Helpers.ShowContextHelp(this, topicNumber);

            e.Handled = true;
        }

        private void HelpCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void NotesCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Win32Helpers.ShowNoteWritingHelp(this);
            e.Handled = true;
        }

        private void NotesCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void TutorialCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Usage is logged only when experience tracking is enabled, and before the tutorial
            // opens.
            if (ZENMEZOUserExperience.IsEnabled)
                ZENMEZOUserExperience.Log(ZenmezoUeEventType.Help, ZenmezoUeEvent.HELP_TUTORIAL);

            Win32Helpers.ShowTutorialHelp(this);
            e.Handled = true;
        }

        private void TutorialCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        #endregion
        #region ArtStudioCommand
        private void ArtStudioCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Trial users get the upgrade prompt instead of a new blank project; CanExecute keeps
            // the command enabled so the prompt can appear.
            if (App.IsTrial)
            {
                ShowUpgradePromptWindow();
                return;
            }
            else
            {
                OnNewFromScratch();
            }
            e.Handled = true;
        }

        private void ArtStudioCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void RegisterOnlineCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Registration is handed wholly to the static window helper; no trial check or result
            // handling happens here.
            PAShell.Feature.Register.RegisterOnlineWindow.RegisterOnline();
            e.Handled = true;
        }

        private void ContactUsCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void ContactUsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // Starts the configured support URL through the shell, so it opens in whatever
                // handles that URL on the machine.
                Process.Start(ConfigReader.SupportUrl);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // Only a Win32Exception with exactly this error code is shown to the user; any
                // other Win32Exception is swallowed silently, while every other exception type has
                // its message displayed.
                if (ex.ErrorCode == -2147467259)
                {
                    StyleMessageBox.Show(ex.Message);

                }

            }
            catch (Exception ep)
            {
                StyleMessageBox.Show(ep.Message);
            }
            e.Handled = true;
        }

        private void RegisterOnlineCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }
        #endregion


        #region ExitCommand
        private void ExitCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
            e.Handled = true;
        }
        private void ExitCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }
        #endregion

        #region UpgradeNowCommand


        /// <summary>
        /// Handles Upgrade command.
        /// </summary>
        /// <param name="sender">Object that sends the command.</param>
        /// <param name="e">Event's parameter.</param>
        private void UpgradeNowCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Both dialogs must return true before the restart happens. After the first, every
            // file under the content tree is deleted and the success window shows the activation
            // key. Only when that window also returns true is the application restarted.
            // Cancelling the first dialog changes nothing.
            string key = "";
            UpgradeWindow upgradeWindow = new UpgradeWindow();

            upgradeWindow.Owner = this;
            if (upgradeWindow.ShowDialog() == true)
            {
                //// Cleans up all files 
                try
                {
                    // The key is read before any deletion, so it still reaches the success window
                    // when deleting fails.
                    key = upgradeWindow.ActivationKey;
                    string path = ConfigReader.GetContentTreePath();
                    // Files are removed recursively but folders are left in place. Because the try
                    // wraps the whole loop, the first file that can't be deleted ends the
                    // remaining deletions, and the error is ignored.
                    string[] files = System.IO.Directory.GetFiles(path, "*.*", SearchOption.AllDirectories);

                    foreach (var item in files)
                    {
                        System.IO.File.Delete(item);
                    }
                }
                catch (Exception)
                {
                }


                // Once upgraded, we should shut all things down.
                var resultWindow = new UpgradeSuccessWindow();
                resultWindow.Owner = this;
                resultWindow.SetActivationKey(key);
                bool? result = resultWindow.ShowDialog();

                // The result is a nullable bool; closing the window without a result counts as
                // declining.
                if (result.HasValue && result.Value)
                {
                    // Restart order: the active view is destroyed, OneInstanceApp is closed, the
                    // executable is launched from the root configuration folder, and only then is
                    // the current application shut down.
                    if (ActiveView != null)
                        ActiveView.Destory(true, true);

                    OneInstanceApp.Close();

                    // The root path is read as a string, and the executable name is appended after
                    // a backslash.
                    string path = ConfigReader.GetConfigValue(ConfigReader.RootKey) as string;
                    Process.Start(path + @"\ZENMEZO.exe");

                    Application.Current.Shutdown();
                }
            }
        }

        /// <summary>
        /// Handels Upgrade command CanExecute.
        /// </summary>
        /// <param name="sender">Object that sends the command.</param>
        /// <param name="e">Event's parameter.</param>
        private void UpgradeNowCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command is offered only when trial support is on, and then either while still in
            // trial or when the build is not the IsZENMEZODlxESD edition.
            bool canExecute = App.IsSupportTrial && (App.IsTrial || !ConfigReader.IsZENMEZODlxESD);
            e.CanExecute = canExecute;
            e.Handled = true;
        }

        #endregion UpgradeNowCommand
        #region NewCommands
        /// <summary>
        /// No trial prompt here, unlike ArtStudioCommand; CanExecute disables this command for
        /// trial users instead.
        /// </summary>
        private void NewFromScratchCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            OnNewFromScratch();
            e.Handled = true;
        }

        private void NewFromScratchCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !App.IsTrial;
            e.Handled = true;
        }
        #endregion

        #region FileCommands
        private void CloseCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
            e.Handled = true;
        }

        private void CloseCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        /// <summary>
        /// Returns false when the dialog is cancelled or the document fails to save, and true
        /// otherwise. That includes a null view, where only the remembered folder is updated.
        /// Designer mode defaults to .lyt with its own filters; otherwise the default is .hmk.
        /// </summary>
        private bool OnFileSaveAs(MonetView view)
        {
            EndPhotoFrameEditing.DoIt();
            MSDialog.SaveFileDialog saveFileDialogToUse = new MSDialog.SaveFileDialog();
            try
            {
                saveFileDialogToUse.InitialDirectory = string.IsNullOrEmpty(PrintArtistNetShell.Properties.Settings.Default.DefOpenSavePath) ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) : PrintArtistNetShell.Properties.Settings.Default.DefOpenSavePath;
                // The dialog always proposes "Untitled", not the document's current name.
                saveFileDialogToUse.FileName = "Untitled";

                if (UserPreferenceController.ApplicationDesignerMode)
                {
                    saveFileDialogToUse.DefaultExt = ".lyt";
                    saveFileDialogToUse.Filter = App.StrDict["strDesignerModeSaveFileList"];
                }
                else
                {
                    saveFileDialogToUse.DefaultExt = ".hmk";
                    saveFileDialogToUse.Filter = App.StrDict["strSaveFileList"];
                }
                // ShowDialog returns a nullable bool; GetValueOrDefault treats a null result as a
                // cancel.
                if (!saveFileDialogToUse.ShowDialog().GetValueOrDefault())
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                StyleMessageBox.Show(ex.Message);
            }

            // The chosen folder becomes the starting folder for the next Open or Save As.
            PrintArtistNetShell.Properties.Settings.Default.DefOpenSavePath = Path.GetDirectoryName(saveFileDialogToUse.FileName);
            if (view != null)
            {
                if (!view.Document.SaveAs(saveFileDialogToUse.FileName))
                {
                    StyleMessageBox.Show(App.StrDict["strUnableToSaveDocument"]);
                    return false;
                }

                FileInfo thumbFileInfo = new FileInfo(saveFileDialogToUse.FileName);
                UserPreferenceController.LastSaveAndOpenFolder = thumbFileInfo.Directory.FullName;
            }
            return true;

        }

        private void SaveCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            EndPhotoFrameEditing.DoIt();
            // In trial mode nothing is saved; the upgrade prompt is shown instead.
            if (App.IsTrial)
            {
                ShowUpgradePromptWindow();
            }
            else
            {
                // Save falls back to Save As when the file is missing, read-only, or a .tmp path.
                // For example, a document whose PathName ends in ".tmp" always goes through the
                // dialog. File.Exists is tested first, so IsReadOnly is read only for an existing
                // file.
                string path = ActiveView.Document.PathName;
                FileInfo fileInfo = new FileInfo(path);
                if (!File.Exists(path) || fileInfo.IsReadOnly || path.EndsWith(".tmp"))
                {
                    OnFileSaveAs(ActiveView);
                }
                else
                {
                    ActiveView.Document.Save();
                }
            }
            // The title is refreshed in every branch, including the trial prompt, so it shows any
            // new name or saved state.
            App.Shell.UpdateAppTitle();
            e.Handled = true;
        }

        private void SaveCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable;
            e.Handled = true;
        }

        private void SaveAsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (App.IsTrial)
            {
                ShowUpgradePromptWindow();
            }
            else
            {
                OnFileSaveAs(ActiveView);
            }
            App.Shell.UpdateAppTitle();
            e.Handled = true;
        }

        private void SaveAsCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable;
            e.Handled = true;
        }

        private void RevertCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            EndPhotoFrameEditing.DoIt();
            // Revert runs only when the user confirms with OK; Cancel leaves the document as it
            // is.
            if (StyleMessageBox.Show(App.StrDict["strAbandonChange"], App.StrDict["strWarning"], MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
            {
                ActiveView.Document.Revert();
            }
            e.Handled = true;
        }

        private void RevertCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable;
            e.Handled = true;
        }

        private void ExportAsPdfCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            EndPhotoFrameEditing.DoIt();
            // The export dialog is modal and owned by the engine application's main window; the
            // PDF export itself runs inside that dialog.
            new Telranix.PrintArtist.Windows.ExportOptionDialog(ActiveView.Document) { Owner = MonetApplication.Me.MainWindow }.ShowDialog();
            e.Handled = true;
        }

        private void ExportAsPdfCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !App.IsTrial && IsViewAvailable;
            e.Handled = true;
        }

        private void ExportAsHtmlCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            EndPhotoFrameEditing.DoIt();
            MSDialog.SaveFileDialog saveFileDialogToUse = new MSDialog.SaveFileDialog();
            // Unlike Save As, the HTML and JPG exports always start in the documents folder and
            // don't update the remembered folder.
            saveFileDialogToUse.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveFileDialogToUse.DefaultExt = ".htm";
            saveFileDialogToUse.Filter = App.StrDict["strHtmlFileList"];
            if (!saveFileDialogToUse.ShowDialog().GetValueOrDefault())
            {
                return; 
            }
            // The export reports failure through its return value, and a failure shows the generic
            // unable-to-save message.
            if(!ActiveView.Document.ExportAsHTML(saveFileDialogToUse.FileName))
            {
                StyleMessageBox.Show(App.StrDict["strUnableToSaveDocument"]);  
            }
            e.Handled = true;
        }

        private void ExportAsHtmlCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !App.IsTrial && IsViewAvailable;
            e.Handled = true;
        }

        private void ExportAsJpgCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            EndPhotoFrameEditing.DoIt();
            MSDialog.SaveFileDialog saveFileDialogToUse = new MSDialog.SaveFileDialog();
            saveFileDialogToUse.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveFileDialogToUse.DefaultExt = ".jpg";
            saveFileDialogToUse.Filter = App.StrDict["strJpgFileList"];
            if (!saveFileDialogToUse.ShowDialog().GetValueOrDefault())
            {
                return;
            }

            if (!ActiveView.Document.ExportAsJPG(saveFileDialogToUse.FileName))
            {
                StyleMessageBox.Show(App.StrDict["strUnableToSaveDocument"]);
            }

            e.Handled = true;


        }

        private void ExportAsJpgCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !App.IsTrial && IsViewAvailable;
            e.Handled = true;
        }
        #endregion

        #region DocumentCommands
        /// <summary>
        /// an editing command will normally request the ActiveView's editing controller to do the layload.
        /// </summary>
        public void CopyCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Each executed handler checks ActiveView for null itself, since these handlers are
            // public and can be called directly without CanExecute.
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                ActiveView.ClipboardController.DoCopy();
            }
        }

        private void CopyCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Clipboard copy, cut and paste are disabled in trial mode; the controller is asked
            // only after IsViewAvailable is true, through the conditional.
            e.CanExecute = (!App.IsTrial) && (IsViewAvailable ? ActiveView.ClipboardController.CanCopy() : false);
            e.Handled = true;
        }

        public void CutCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                ActiveView.ClipboardController.DoCut();
            }
        }

        private void CutCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (!App.IsTrial) && (IsViewAvailable ? ActiveView.ClipboardController.CanCut() : false);
            e.Handled = true;
        }

        public void PasteCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                ActiveView.ClipboardController.DoPaste();
            }
        }

        private void PasteCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (!App.IsTrial) && (IsViewAvailable ? ActiveView.ClipboardController.CanPaste() : false);
            e.Handled = true;
        }

        /// <summary>
        /// Paste-into, like duplicate, delete, select-all and select-next, calls its controller
        /// without ending photo-frame editing first.
        /// </summary>
        public void PasteIntoCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
                ActiveView.ClipboardController.DoPasteInto();
        }
        private void DuplicateSelectionCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Duplicate is enabled for any non-empty selection; its CanExecute reads the selection
            // type instead of asking the object controller.
            e.CanExecute = (IsViewAvailable && (ActiveView.SelectionType != SelectionType.SELECTION_NONE));
            e.Handled = true;
        }

        private void DuplicateSelectionCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                ActiveView.ObjectController.DoDuplicateSelection();
            }

            e.Handled = true;
        }
        private void PasteIntoCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Paste-into has no trial check, unlike copy, cut and paste.
            e.CanExecute = IsViewAvailable && ActiveView.ClipboardController.CanPasteInto() ;
            e.Handled = true;
        }

        public void DeleteSelectionCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
                ActiveView.ObjectController.DoDeleteSelection();
        }

        private void DeleteSelectionCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Delete's enablement comes from the object controller's own check.
            e.CanExecute = IsViewAvailable && ActiveView.ObjectController.CanDeleteSelection();
            e.Handled = true;
        }

        public void UndoCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                ActiveView.RedoUndoController.DoUndoLastCommand();
            }
        }

        private void UndoCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Undo and redo enablement follows the controller's history each time WPF requeries
            // the commands.
            e.CanExecute = IsViewAvailable && ActiveView.RedoUndoController.CanUndo();
            e.Handled = true;
        }

        public void RedoCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                ActiveView.RedoUndoController.DoRedoLastCommand();
            }
        }

        private void RedoCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && ActiveView.RedoUndoController.CanRedo();
            e.Handled = true;
        }

        public void SelectAllCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
                ActiveView.ObjectController.DoSelectAll(SelectAllType.ALL_OBJECTS);
        }

        private void SelectAllCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && ActiveView.ObjectController.CanSelectAll(SelectAllType.ALL_OBJECTS);
            e.Handled = true;
        }
        public void SelectNextCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                // Shift is read from the keyboard at the moment of execution, not from the command
                // parameter, and passed on to the z-order selection.
                bool shiftKeyDown = (System.Windows.Input.InputManager.Current.PrimaryKeyboardDevice.Modifiers & System.Windows.Input.ModifierKeys.Shift) == System.Windows.Input.ModifierKeys.Shift;
                ActiveView.ObjectController.PerformZOrderSelection(shiftKeyDown);
            }
        }

        private void SelectNextCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable;
            e.Handled = true;
        }

        public void SetObjectBothCenterCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                ActiveView.ObjectAlignController.DoCenterBoth();
            }
        }

        private void SetObjectBothCenterCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && ActiveView.ObjectAlignController.CanCenterBoth();
            e.Handled = true;
        }

        public void SetObjectHorizontalCenterCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                ActiveView.ObjectAlignController.DoCenterHorizontally();
            }
        }

        private void SetObjectHorizontalCenterCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && ActiveView.ObjectAlignController.CanCenterHorizontally();
            e.Handled = true;
        }

        public void SetObjectVerticalCenterCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                ActiveView.ObjectAlignController.DoCenterVertically();
            }
        }

        private void SetObjectVerticalCenterCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && ActiveView.ObjectAlignController.CanCenterVertically();
            e.Handled = true;
        }

        public void BringObjectToFrontCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                ActiveView.ObjectZOrderController.DoBringToFront();
                // Each z-order change is logged with a direction label after the controller call,
                // and only when experience tracking is enabled.
                if (ZENMEZOUserExperience.IsEnabled)
                    ZENMEZOUserExperience.Log(ZenmezoUeEventType.Command, ZenmezoUeEvent.ARRANGE_ZORDER, "To Front");
            }
        }

        private void BringObjectToFrontCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && ActiveView.ObjectZOrderController.CanBringToFront();
            e.Handled = true;
        }

        public void BringObjectForwardCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                ActiveView.ObjectZOrderController.DoBringForward();
                if (ZENMEZOUserExperience.IsEnabled)
                    ZENMEZOUserExperience.Log(ZenmezoUeEventType.Command, ZenmezoUeEvent.ARRANGE_ZORDER, "Forward");
            }
        }

        private void BringObjectForwardCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && ActiveView.ObjectZOrderController.CanBringForward();
            e.Handled = true;
        }

        public void SendObjectBackwardCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                ActiveView.ObjectZOrderController.DoSendBackward();
                if (ZENMEZOUserExperience.IsEnabled)
                    ZENMEZOUserExperience.Log(ZenmezoUeEventType.Command, ZenmezoUeEvent.ARRANGE_ZORDER, "Backward");
            }
        }

        private void SendObjectBackwardCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && ActiveView.ObjectZOrderController.CanSendBackward();
            e.Handled = true;
        }

        public void SendObjectToBackCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                ActiveView.ObjectZOrderController.DoSendToBack();
                if (ZENMEZOUserExperience.IsEnabled)
                    ZENMEZOUserExperience.Log(ZenmezoUeEventType.Command, ZenmezoUeEvent.ARRANGE_ZORDER, "To Back");
            }
        }

        private void SendObjectToBackCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && ActiveView.ObjectZOrderController.CanSendToBack();
            e.Handled = true;
        }

        public void SetObjectsAlignHorizontallyCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                // Alignment ends photo-frame editing before calling the align controller, the same
                // as the centering commands.
                ActiveView.ObjectAlignController.DoAlignHorizontally();
            }
        }

        private void SetObjectsAlignHorizontallyCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && ActiveView.ObjectAlignController.CanAlignHorizontally();
            e.Handled = true;
        }
        public void SetTextHorizontalAlignmentCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView != null)
            {
                EndPhotoFrameEditing.DoIt();
                // The command parameter must be a boxed HorzAlignment; a null or differently typed
                // parameter throws when it is unboxed.
                ActiveView.TextController.DoSetHorizontalAlignment((HorzAlignment)e.Parameter);
            }
        }
        private void SetTextHorizontalAlignmentCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enabled only while the selection type is text, without asking the text controller.
            e.CanExecute = IsViewAvailable && (ActiveView.SelectionType == SelectionType.SELECTION_TEXT);
            e.Handled = true;
        }

        private void PhotoFrameReplaceFrameCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Reads the engine application's active view directly instead of the shell's
            // ActiveView and IsViewAvailable, and enables the command only for a shape selection.
            e.CanExecute = (MonetApplication.Me.ActiveView != null) ? (MonetApplication.Me.ActiveView.SelectionType == SelectionType.SELECTION_SHAPE) : false;
            e.Handled = true;
        }

        #endregion
    }
}
