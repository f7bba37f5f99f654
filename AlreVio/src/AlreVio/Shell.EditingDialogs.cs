/*
 * Routed command handlers on the main shell window open modal dialogs that edit, replace or insert
 * document elements, and pass the result to one of the active view's controllers only when the
 * dialog returns true. Most Executed handlers read the active view's selection or the command
 * parameter, build a dialog owned by the shell or the main window, and show it modally; the paired
 * CanExecute handlers gate each command, mostly on IsViewAvailable plus a controller check.
 * Library items such as clip art, shapes and photo frames share one path: an InsertItemWindow
 * yields an IEsdContent, ContentDownloadAdapter.DownloadContent must succeed, and an
 * AEXLAXLocation built from path, index and name goes to an insert or replace controller. Photo
 * files instead come from an OpenFileDialog, and the PicturePath setting remembers the last folder
 * used. Some handlers also log usage events when ZENMEZOUserExperience.IsEnabled is set.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.IO;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using System.Windows.Interop;

using Microsoft.Win32;
using System.Windows.Media.Animation;
using Telranix.PrintArtist.InterOp;
using Telranix.PrintArtist.Windows;

using MonetEngine.Controller;
using MonetData.ObjectProperty.ElementProperty;
using MonetData.Struct;
using MonetEngine;
using ContentManagement.Interface;

using PrintArtistNetShell.Windows;
using AlreVio.Windows;
using MonetFramework;
using MonetData;
using MonetData.Enum;

using System.Windows.Shell;
using MonetData.ObjectProperty.Base;


using AlreVio.ZenmezoUserExperience;


using MonetData.ObjectProperty;
namespace AlreVio
{
    public partial class Shell : System.Windows.Window
    {
        #region 自定义列表

        /// <summary>
        /// Picks a replace or edit dialog by the current selection type: normal text gets a text or
        /// address-format editor, graphics and QR codes the clip-art picker, shapes and photo
        /// frames their own library pickers, and photos a file dialog. Any other selection type
        /// shows nothing, but the event is still marked handled at the end.
        /// </summary>
        private void EditTextOrReplaceGraphicCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            SelectionType selectionType = ActiveView.SelectionType;
            if (selectionType == SelectionType.SELECTIONNORMALTEXT)
            {
                // The selection property is read as TitleText, and its text is scanned for merge
                // tags so an address block can be told apart from ordinary text.
                var obj = ActiveView.ObjectController.GetSelectionProperty();
                var title = obj as TitleText;

                System.Collections.Generic.List<MailMergeTag> titleMergeTags = MailMergeController.ZenmezoLoadMergeTagsFromText(title.Text);
                bool isMailMergeDestination = MonetApplication.Me.ActiveView.MailMergeController.ZenmezoIsDestinationMailMergeFields();
                // The address-book editor opens only when the merge controller reports mail-merge
                // destination fields and the text holds at least one tag. For example, a plain
                // title with zero tags on such a document still gets the plain text editor.
                if (isMailMergeDestination && titleMergeTags.Count > 0)
                {
                    // The current address format seeds the dialog, so the user edits the existing
                    // layout; the edited format is written back only when the dialog returns true.
                    string addressFormat = MonetApplication.Me.ActiveView.MailMergeController.ZenmezoGetMMDestinationAddressFormat();
                    //displaying AddressBookFieldWindow
                    AddressBookFieldsWindow addressBookFieldWindow = new AddressBookFieldsWindow();
                    addressBookFieldWindow.Owner = MonetApplication.Me.MainWindow;
                    addressBookFieldWindow.AddressFormat = addressFormat;
                    if (addressBookFieldWindow.ShowDialog() == true)
                    {
                        MonetApplication.Me.ActiveView.MailMergeController.ZenmezoSetDestinationAddressText(addressBookFieldWindow.AddressFormat);
                    }
                }
                else
                {
                    // The plain editor receives the current text and font name, and on OK the new
                    // text is handed to the text controller.
                    TitleTextWindow titleTextWindow = new TitleTextWindow(title.Text, title.FontName);
                    titleTextWindow.Owner = this;
                    titleTextWindow.Title = App.StrDict["strChangeText"];

                    if (titleTextWindow.ShowDialog() == true)
                    {
                        ActiveView.TextController.DoSetText(titleTextWindow.TitleText);
                    }

                }
            }
            else if (selectionType == SelectionType.SELECTIONGRAPHIC || selectionType == SelectionType.SELECTIONVECTORGRAPHIC || selectionType == SelectionType.SELECTIONQRCODE)
            {
                // The configured graphics root is required here; when the config value is missing,
                // empty or not a string, the replace does nothing.
                string GraphicsKey = ConfigReader.GetConfigValue(ConfigReader.GraphicsKey) as string;
                if (!string.IsNullOrEmpty(GraphicsKey))
                {
                    var obj = ActiveView.ObjectController.GetSelectionProperty();
                    string defaultPath = null;

                    // Vector graphics keep their source in PathLink, while raster graphics and QR
                    // code selections take the RasterGraphic branch and use PhotoFilePath.
                    if (selectionType == SelectionType.SELECTIONVECTORGRAPHIC)
                        defaultPath= (obj as VectorGraphic).PathLink;
                    else
                        defaultPath = (obj as RasterGraphic).PhotoFilePath;

                    // An element with no recorded source opens the picker at the graphics root
                    // instead.
                    if (string.IsNullOrEmpty(defaultPath) == true)
                    {
                        defaultPath = GraphicsKey;
                    }
                    // The path is split so the picker starts in the element's folder with its file
                    // preselected. For example, C:\Art\Animals\cat.png gives folder C:\Art\Animals
                    // and name cat.png; a root ending in a separator gives the root itself as the
                    // folder and an empty name.
                    string defaultFolder = Path.GetDirectoryName(defaultPath);
                    string defaultFileName = Path.GetFileName(defaultPath);
                    // Unlike the shape and frame pickers, this one gets no collection file but
                    // does get a starting folder and file name.
                    InsertItemWindow insertGraphWindow = new InsertItemWindow(null, defaultFolder, defaultFileName, App.StrDict["strClipArt"], true);
                    insertGraphWindow.Owner = MonetApplication.Me.MainWindow;
                    if (insertGraphWindow.ShowDialog() == true)
                    {
                        IEsdContent esdContent = insertGraphWindow.SelectedItem as IEsdContent;
                        // The element is replaced only after the chosen item has downloaded; if
                        // the download reports failure, the element stays as it was.
                        if (ContentDownloadAdapter.DownloadContent(esdContent))
                        {
                            // Container path, index inside it and item name together identify the
                            // chosen item to the controller.
                            AEXLAXLocation itemLocation = new AEXLAXLocation();
                            itemLocation.Path = esdContent.LaxAexPath;
                            itemLocation.Index = esdContent.Index;
                            itemLocation.Name = (esdContent as IContent).Name;
                            ActiveView.PhotoGraphicController.ReplaceObjectWithGraphic(itemLocation);
                        }
                    }
                }
            }
            else if (selectionType == SelectionType.SELECTIONSHAPE)
            {
                // Shape replacement reads the same graphics root, both as a gate and as the
                // location path for standalone files.
                string GraphicsKey = ConfigReader.GetConfigValue(ConfigReader.GraphicsKey) as string;
                if (!string.IsNullOrEmpty(GraphicsKey))
                {
                    // The picker opens on the basic-shapes collection and is retitled as a replace
                    // action.
                    InsertItemWindow insertShapeWindow = new InsertItemWindow(ConfigReader.BasicShapesFile, null, null, App.StrDict["strShapes"], false);
                    insertShapeWindow.Owner = MonetApplication.Me.MainWindow;
                    insertShapeWindow.Title = App.StrDict["strMenuReplaceShape"];

                    if (insertShapeWindow.ShowDialog() == true)
                    {
                        IEsdContent esdContent = insertShapeWindow.SelectedItem as IEsdContent;
                        if (ContentDownloadAdapter.DownloadContent(esdContent))
                        {
                            AEXLAXLocation itemLocation = new AEXLAXLocation();
                            // In the ESD build, a path containing no ".aex" anywhere counts as a
                            // standalone file. Its location becomes the graphics root plus the
                            // file name stripped of folder and last extension; for example,
                            // C:\Content\Shapes\star.ext gives name "star".
                            if (ESDVersion && !esdContent.LaxAexPath.Contains(".aex"))
                            {
                                // The last backslash marks the start of the file name, and the
                                // last dot later marks where the extension is cut off.
                                int index = esdContent.LaxAexPath.LastIndexOf('\\');
                                string name = esdContent.LaxAexPath.Substring(index + 1);
                                index = name.LastIndexOf('.');
                                name = name.Remove(index);

                                itemLocation.Path = GraphicsKey;
                                itemLocation.Index = esdContent.Index;
                                itemLocation.Name = name;
                            }
                            else
                            {
                                // Items inside an .aex container, and any item outside the ESD
                                // build, keep the content's own path and name.
                                itemLocation.Path = esdContent.LaxAexPath;
                                itemLocation.Index = esdContent.Index;
                                itemLocation.Name = (esdContent as IContent).Name;
                            }
                            // The location is used to replace the selected shape, not to add a new
                            // one.
                            ActiveView.PhotoGraphicController.ReplaceShape(itemLocation);
                        }
                    }
                }
            }
            else if (selectionType == SelectionType.SELECTIONPHOTOFRAME)
            {
                // Photo-frame replacement follows the same steps as the shape branch but uses the
                // photo-frames collection and the frame controller.
                string GraphicsKey = ConfigReader.GetConfigValue(ConfigReader.GraphicsKey) as string;
                if (!string.IsNullOrEmpty(GraphicsKey))
                {
                    InsertItemWindow insertPhotoFrameWindow = new InsertItemWindow(ConfigReader.PhotoFramesFile, null, null, App.StrDict["strPhotoFrame"], false);
                    insertPhotoFrameWindow.Owner = MonetApplication.Me.MainWindow;
                    insertPhotoFrameWindow.Title = App.StrDict["strMenuReplacePhotoFrame"];

                    if (insertPhotoFrameWindow.ShowDialog() == true)
                    {
                        IEsdContent esdContent = insertPhotoFrameWindow.SelectedItem as IEsdContent;
                        if (ContentDownloadAdapter.DownloadContent(esdContent))
                        {
                            AEXLAXLocation itemLocation = new AEXLAXLocation();
                            // Uses the same standalone-file rule as the shape branch: graphics
                            // root as path, and the bare file name without extension as name.
                            if (ESDVersion && !esdContent.LaxAexPath.Contains(".aex"))
                            {
                                int index = esdContent.LaxAexPath.LastIndexOf('\\');
                                string name = esdContent.LaxAexPath.Substring(index + 1);
                                index = name.LastIndexOf('.');
                                name = name.Remove(index);

                                itemLocation.Path = GraphicsKey;
                                itemLocation.Index = esdContent.Index;
                                itemLocation.Name = name;
                            }
                            else
                            {
                                itemLocation.Path = esdContent.LaxAexPath;
                                itemLocation.Index = esdContent.Index;
                                itemLocation.Name = (esdContent as IContent).Name;
                            }
                            // The selected frame is swapped for the chosen one through the
                            // photo-frame controller.
                            ActiveView.PhotoFrameController.ReplacePhotoFrameWithPhotoFrame(itemLocation);
                        }
                    }
                }
            }
            else if (selectionType == SelectionType.SELECTIONPHOTO || selectionType == SelectionType.SELECTIONPHOTOFRAMEPHOTO)
            {
                // Photo replacement skips the library and uses a standard file dialog; strFileName
                // stays empty when the user cancels.
                string strFileName = "";
                OpenFileDialog openDialog = new OpenFileDialog();
                // A file-dialog filter is a run of description|pattern pairs, so each of the nine
                // localized entries must itself hold one pair for the joined string to alternate
                // correctly.
                openDialog.Filter = App.StrDict["strAllSupportedPhotoFileList"] + "|" + App.StrDict["strBitmapFileList"] + "|" + App.StrDict["strJpgFileList"] + "|" + App.StrDict["strTiffFileList"] + "|" + App.StrDict["strGifFileList"] + "|" + App.StrDict["strPcxFileList"] + "|" + App.StrDict["strPngFileList"] + "|" + App.StrDict["strTargaFileList"] + "|" + App.StrDict["strAllFileList"];
                // The dialog starts in the last folder used for pictures, or in the user's
                // Pictures folder when none is recorded.
                if (String.IsNullOrEmpty(PrintArtistNetShell.Properties.Settings.Default.PicturePath))
                {
                    openDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
                }
                else
                {
                    openDialog.InitialDirectory = PrintArtistNetShell.Properties.Settings.Default.PicturePath;
                }
                if (openDialog.ShowDialog() == true)
                {
                    // The chosen file's folder is stored in the setting for the next dialog; this
                    // handler changes it in memory only.
                    PrintArtistNetShell.Properties.Settings.Default.PicturePath = Path.GetDirectoryName(openDialog.FileName);
                    strFileName = openDialog.FileName;
                }

                // Replacement goes ahead only for a nonempty name that exists on disk at this
                // moment.
                if (!String.IsNullOrEmpty(strFileName) && File.Exists(strFileName))
                {
                    ActiveView.PhotoGraphicController.ReplaceObjectWithGraphic(strFileName, false);
                }
            }

            // The event is marked handled for every selection type, including those that showed
            // nothing.
            e.Handled = true;
        }

        private void StartEditTextDialogCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // The command is enabled whenever a view is available, whatever is selected.
            e.CanExecute = this.IsViewAvailable;
            e.Handled = true;
        }

        private void StartEditTextDialogCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // A new text element starts from an empty string with Arial as the dialog's initial
            // font.
            string sTitle = "";
            string strFont = "Arial";
            TitleTextWindow dlg = new TitleTextWindow(sTitle, strFont);
            dlg.Owner = this;
            dlg.Title = App.StrDict["strAddText"];

            // Envelope and label documents turn on the address-book fields in the dialog; every
            // other document type keeps the dialog's default.
            switch (ActiveView.Document.DocType)
            {
                case PADocumentType.ENVELOPE:
                case PADocumentType.LABEL:
                    dlg.ABFieldsVisible = true;
                    break;
            }

            // Exceptions from the dialog, the insert or the logging are caught and discarded, so
            // the command ends quietly.
            try
            {
                if (dlg.ShowDialog() == true)
                {
                    // The font goes to the controller as its family Source string, not as a
                    // FontFamily object.
                    ActiveView.InsertController.DoInsertTitleText(dlg.TitleText, dlg.TextFont.Source, true, false);

                    // A usage event is logged only after an insert and only while logging is
                    // enabled.
                    if (ZENMEZOUserExperience.IsEnabled)
                    {
                        ZENMEZOUserExperience.Log(ZenmezoUeEventType.Command, ZenmezoUeEvent.TEXT_ADD);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Edits the custom special effect of the command parameter or, when no parameter is given,
        /// of the current selection.
        /// </summary>
        private void StartCustomSpecialEffectDialogCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            //create a preview view to display the preview;
            MonetPreviewView view = MonetPreviewView.CreatePreview(ActiveView.Document, PreviewType.DIALOGPREVIEW);
            // The preview is given the shell's workspace color as its background.
            view.SetWorkspaceColor(this._clrWorkspace);

            var win = new PAShell.Feature.SpecialEffect.CustomSpecialEffectWindow();
            win.Owner = this;
            win.SetPreviewControl(view);

            // An explicit command parameter takes precedence over the current selection.
            object obj = e.Parameter;
            if (obj == null)
            {
                obj = ActiveView.ObjectController.GetSelectionProperty();
            }

            // Only TitleText and ShapeEffect supply an effect; for any other object nothing is
            // assigned here.
            if (obj is TitleText)
            {
                TitleText text = obj as TitleText;
                win.CustomSpecialEffect = text.CustomSpecialEffect;
            }
            else if (obj is ShapeEffect)
            {
                ShapeEffect shape = obj as ShapeEffect;
                win.CustomSpecialEffect = shape.CustomSpecialEffect;
            }
            // A null effect, whether taken from the object or never assigned, skips the dialog
            // entirely.
            if (win.CustomSpecialEffect != null)
            {
                if (win.ShowDialog() == true)
                {
                    //apply the custom special effect
                    ActiveView.CustomizeSpecialEffectController.ApplyCustomSpecialEffectData(win.CustomSpecialEffect);
                }
            }

            e.Handled = true;
        }

        private void StartCustomSpecialEffectDialogCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // The conditional keeps ActiveView's controller from being touched when no view is
            // available.
            e.CanExecute = this.IsViewAvailable ? ActiveView.CustomizeSpecialEffectController.CanApplyCustomSpecialEffect() : false;
        }

        private void StartCustomColorDialogCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // The color picker shows a preview of the current document; its dialog result is not
            // read by this handler.
            UserControls.ColorUI.ColorPickerWindow win = new UserControls.ColorUI.ColorPickerWindow();
            MonetPreviewView view = MonetPreviewView.CreatePreview(ActiveView.Document, PreviewType.DIALOGPREVIEW);
            view.SetWorkspaceColor(this._clrWorkspace);
            win.Owner = this;
            win.SetPreviewControl(view);
            win.ShowDialog();
            e.Handled = true;
        }

        private void StartCustomColorDialogCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // As above, the controller is queried only when a view is available.
            e.CanExecute = this.IsViewAvailable ? ActiveView.CustomizeColorController.CanApplyCustomColor() : false;
        }

        private void AddPhotoFromClipboardCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // With a photo frame selected, the clipboard image goes into that frame; any other
            // selection inserts the clipboard graphic as a new element.
            if (ActiveView.SelectionType == SelectionType.SELECTIONPHOTOFRAME)
            {
                this.ActiveView.PhotoFrameController.DoAddPhotoFromClipboard();
            }
            else
            {
                ActiveView.InsertController.DoInsertGraphicFromClipboard();
            }

            e.Handled = true;
        }

        private void AddPhotoFromClipboardCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.IsViewAvailable;
        }

        private void AddPhotoFromScannerCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Same split as the clipboard command: a selected frame takes the scanned image
            // through the TWAIN path, otherwise the scan is inserted as a new graphic.
            if (ActiveView.SelectionType == SelectionType.SELECTIONPHOTOFRAME)
            {
                this.ActiveView.PhotoFrameController.DoAddPhotoFromTwain();
            }
            else
            {
                ActiveView.InsertController.DoInsertGraphicFromScanner();
            }

            e.Handled = true;
        }

        private void AddPhotoFromScannerCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.IsViewAvailable;
        }

        private void StartFontDialogCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.IsViewAvailable;
            e.Handled = true;
        }

        private void StartFontDialogCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // The command parameter is expected to be a TitleText; its font name preselects the
            // font window.
            TitleText text = e.Parameter as TitleText;
            PrintArtistNetShell.Windows.FontWindow fontWindow = new PrintArtistNetShell.Windows.FontWindow(text.FontName);
            fontWindow.Owner = MonetApplication.Me.MainWindow;
            if (fontWindow.ShowDialog().GetValueOrDefault())
            {
                // The chosen font name is applied through the view's text controller, not written
                // to the parameter object.
                ActiveView.TextController.DoSetFontName(fontWindow.FontName);
            }

            e.Handled = true;
        }

        private void StartAdvancedOptionsDialogCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Always enabled, even with no view open.
            e.CanExecute = true;
            e.Handled = true;
        }

        private void StartAdvancedOptionsDialogCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // The options window's result is not read here.
            AdvancedOptions aov = new AdvancedOptions();
            aov.Owner = MonetApplication.Me.MainWindow;
            aov.ShowDialog();

            e.Handled = true;
        }

        private void StartSearchThemeDialogCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void StartSearchThemeDialogCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Navigates to the search state with no search argument.
            App.NavigationService.GotoSearch(null);
            e.Handled = true;
        }

        private void StartKidLockDialogCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Disabled in the trial build.
            e.CanExecute = !App.IsTrial;
            e.Handled = true;
        }

        private void StartKidLockDialogCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            PrintArtistNetShell.Windows.KidLockWindow kidLockWindow = new PrintArtistNetShell.Windows.KidLockWindow();
            kidLockWindow.Owner = this;
            kidLockWindow.ShowDialog();

            e.Handled = true;
        }

        private void StartCharacterAndFrameDialogCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Enabled only when a view exists and the selection is normal text.
            e.CanExecute = this.IsViewAvailable && this.ActiveView.SelectionType == SelectionType.SELECTIONNORMALTEXT;
            e.Handled = true;
        }

        private void StartCharacterAndFrameDialogCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // The selection is read again at execution, and the null check returns early when the
            // property is not a TitleText.
            TitleText textTag = this.ActiveView.ObjectController.GetSelectionProperty() as TitleText;
            if (textTag == null)
            {
                e.Handled = true;
                return;
            }

            AlreVio.Toolbar.CharacterAndFrameControl control = new AlreVio.Toolbar.CharacterAndFrameControl();
            control.Owner = MonetApplication.Me.MainWindow;
            control.IsForTitleText = true;
            // The dialog's data context is the selection object itself, not a copy made here, and
            // the dialog result is ignored.
            control.DataContext = textTag;

            control.ShowDialog();

            e.Handled = true;
        }

        private void StartTextStyleDialogCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Same gate as the character-and-frame command: normal text only.
            e.CanExecute = this.IsViewAvailable && this.ActiveView.SelectionType == SelectionType.SELECTIONNORMALTEXT;
            e.Handled = true;
        }

        private void StartTextStyleDialogCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // The same early return applies when the selection property is not a TitleText.
            TitleText textTag = this.ActiveView.ObjectController.GetSelectionProperty() as TitleText;
            if (textTag == null)
            {
                e.Handled = true;
                return;
            }

            Telranix.PrintArtist.UserControls.ElementEditors.Pages.TitleTextStylePage page = new Telranix.PrintArtist.UserControls.ElementEditors.Pages.TitleTextStylePage();
            page.Owner = MonetApplication.Me.MainWindow;
            // The style page is bound to the selected TitleText, and its result is not read.
            page.DataContext = textTag;

            page.ShowDialog();
            e.Handled = true;
        }

        private void StartAdvancedColorDialogCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Enabled only when a view exists and its color controller allows custom colors.
            e.CanExecute = this.IsViewAvailable && this.ActiveView.CustomizeColorController.CanApplyCustomColor();
            e.Handled = true;
        }

        private void StartAdvancedColorDialogCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // This dialog uses a color preview type, unlike the dialog preview used by the
            // special-effect and color-picker handlers.
            MonetPreviewView view = MonetPreviewView.CreatePreview(ActiveView.Document, PreviewType.COLORPREVIEW);
            view.SetWorkspaceColor(this._clrWorkspace);

            UserControls.ColorUI.CustomColorWindow win = new UserControls.ColorUI.CustomColorWindow();
            win.Owner = this;
            win.SetPreviewControl(view);

            // Only the command parameter is consulted; unlike the special-effect handler, there is
            // no fallback to the current selection.
            object obj = e.Parameter;

            // Only a TitleText parameter supplies a surface list; other parameters, including
            // null, leave it unassigned.
            if (obj is TitleText)
            {
                TitleText text = obj as TitleText;
                win.CustomColorSurfaceList = text.CustomColorSurfaceList;
            }

            // The dialog is shown only when a surface list is present, and the edited list is
            // applied only on OK.
            if (win.CustomColorSurfaceList != null)
            {
                if (win.ShowDialog() == true)
                {
                    ActiveView.CustomizeColorController.ApplyCustomColorEffect(win.CustomColorSurfaceList);
                }
            }

            e.Handled = true;
        }

        private void StartRotateSkewDialogCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Enabled when a view exists and either skew or rotation can be set on it.
            e.CanExecute = this.IsViewAvailable && (ActiveView.ShapeEffectController.CanSetSkew() || ActiveView.ShapeEffectController.CanSetRotation());
            e.Handled = true;
        }

        private void StartRotateSkewDialogCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // The window receives the active view, and the shape variation it edits comes from the
            // command parameter.
            AlreVio.Windows.RotateSkewWindow rotateSkewWindow = new AlreVio.Windows.RotateSkewWindow(ActiveView);
            rotateSkewWindow.Owner = this;
            // TitleText and ShapeEffect both expose a ShapeVariantion; any other parameter assigns
            // nothing.
            if (e.Parameter is TitleText)
            {
                rotateSkewWindow.DataContext = (e.Parameter as TitleText).ShapeVariantion;
            }
            else if (e.Parameter is ShapeEffect)
            {
                rotateSkewWindow.DataContext = (e.Parameter as ShapeEffect).ShapeVariantion;
            }
            
            // The window opens only when a data context is present, and the returned result is not
            // used.
            if (rotateSkewWindow.DataContext != null)
            {
                bool? result = rotateSkewWindow.ShowDialog();
            }

            e.Handled = true;
        }

        private void StartKidStuffDialogCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Always enabled; the trial restriction is enforced when the command runs, not here.
            e.CanExecute = true;
            e.Handled = true;
        }

        private void StartKidStuffDialogCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Trial users get the upgrade prompt instead of the dialog.
            if (App.IsTrial)
            {
                this.ShowUpgradePromptWindow();
                return;
            }
            // When content is not ready, the handler returns without showing anything.
            if (!ContentWaitSync.CheckContentReady())//inhibit operation if content not synced
            {
                return;
            }

            PrintArtistNetShell.Windows.KidStuffWindow kidStuffWindow = new PrintArtistNetShell.Windows.KidStuffWindow();
            kidStuffWindow.Owner = this;
            kidStuffWindow.ShowDialog();

            e.Handled = true;
        }

        private void StartSelectGraphicFromLibraryDialogCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.IsViewAvailable;
            e.Handled = true;
        }

        private void StartSelectGraphicFromLibraryDialogCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // The library picker starts at the last clip-art path, or at a fixed default
            // collection name when none is recorded.
            string defaultPath = PrintArtistNetShell.Properties.Settings.Default.LastClipArtPath;
            if (String.IsNullOrEmpty(defaultPath))
            {
                defaultPath = @"Melrevel Premium Images";
            }
            InsertItemWindow insertGraphWindow = new InsertItemWindow(null, defaultPath, null, App.StrDict["strClipArt"], true);
            insertGraphWindow.Owner = MonetApplication.Me.MainWindow;
            if (insertGraphWindow.ShowDialog() == true)
            {
                // When the picker reports no selection, the search list's selected item is used
                // instead, so a pick from search results also counts.
                IContent content;
                content = insertGraphWindow.SelectedItem;
                if (content == null)
                {
                    content = insertGraphWindow.lstSearch.SelectedItem as IContent;
                }
                if (content != null)
                {
                    IEsdContent esdContent = (content as IEsdContent);
                    // The item is inserted only if its download succeeds.
                    if (ContentDownloadAdapter.DownloadContent(esdContent))
                    {
                        AEXLAXLocation itemLocation = new AEXLAXLocation();
                        itemLocation.Path = esdContent.LaxAexPath;
                        itemLocation.Index = esdContent.Index;
                        itemLocation.Name = (esdContent as IContent).Name;
                        // Seek for frame (in "Photo Frames.aex", or downloaded to "Photo Frames\")
                        if (esdContent.LaxAexPath.Contains("Photo Frames"))
                        {
                            // A path containing "Photo Frames" is inserted as a frame; all other
                            // library items go in as plain graphics.
                            ActiveView.InsertController.DoInsertPhotoFrame(itemLocation);
                        }
                        else
                        {
                            ActiveView.InsertController.DoInsertGraphicFromLibrary(itemLocation);
                        }
                    }

                    // Logging sits outside the download check, so it runs whether or not the
                    // download succeeded.
                    if (ZENMEZOUserExperience.IsEnabled)
                    {
                        string path = esdContent.LaxAexPath;
                        string graphicPath = ConfigReader.GetConfigValue(ConfigReader.GraphicsKey) as string;
                        // The path is made relative to the graphics root, ignoring case. For
                        // example, root C:\Art and path C:\Art\Animals\cat.png log as
                        // \Animals\cat.png, while a path outside the root is logged whole.
                        if (path.StartsWith(graphicPath, StringComparison.InvariantCultureIgnoreCase))
                        {
                            path = path.Substring(graphicPath.Length);
                        }
                        string extra = string.Format("Path={0}, Name={1}", path, content.Name);

                        ZENMEZOUserExperience.Log(ZenmezoUeEventType.CommandWithContent, ZenmezoUeEvent.GRAPHIC_ADDFROMLIBRARY, extra);
                    }
                }
            }

            e.Handled = true;
        }

        private void StartSelectShapeDialogCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.IsViewAvailable;
            e.Handled = true;
        }

        private void StartSelectShapeDialogCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Adding a shape requires the configured graphics root, even though only the
            // basic-shapes collection is browsed.
            string GraphicsKey = ConfigReader.GetConfigValue(ConfigReader.GraphicsKey) as string;
            if (!string.IsNullOrEmpty(GraphicsKey))
            {
                InsertItemWindow insertShapeWindow = new InsertItemWindow(ConfigReader.BasicShapesFile, null, null, App.StrDict["strShapes"], false);
                insertShapeWindow.Owner = MonetApplication.Me.MainWindow;
                insertShapeWindow.Title = App.StrDict["strAddShape"];
                if (insertShapeWindow.ShowDialog() == true)
                {
                    IEsdContent esdContent = insertShapeWindow.SelectedItem as IEsdContent;
                    // A null pick or a failed download leaves the document unchanged.
                    if (esdContent != null && ContentDownloadAdapter.DownloadContent(esdContent))
                    {
                        AEXLAXLocation itemLocation = new AEXLAXLocation();
                        itemLocation.Path = esdContent.LaxAexPath;
                        itemLocation.Index = esdContent.Index;
                        itemLocation.Name = (esdContent as IContent).Name;
                        // The location is inserted as a new basic shape, not used to replace the
                        // selection.
                        ActiveView.InsertController.DoInsertBasicshape(itemLocation);
                    }
                }
            }

            e.Handled = true;
        }

        private void StartSelectPhotoFrameDialog_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.IsViewAvailable;
            e.Handled = true;
        }

        private void StartSelectPhotoFrameDialog_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Adding a photo frame follows the same steps as adding a shape, using the
            // photo-frames collection and the frame insert.
            string GraphicsKey = ConfigReader.GetConfigValue(ConfigReader.GraphicsKey) as string;
            if (!string.IsNullOrEmpty(GraphicsKey))
            {
                InsertItemWindow insertPhotoFrameWindow = new InsertItemWindow(ConfigReader.PhotoFramesFile, null, null, App.StrDict["strPhotoFrame"], false);
                insertPhotoFrameWindow.Owner = MonetApplication.Me.MainWindow;
                insertPhotoFrameWindow.Title = App.StrDict["strAddPhotoFrame"];

                if (insertPhotoFrameWindow.ShowDialog() == true)
                {
                    IEsdContent esdContent = insertPhotoFrameWindow.SelectedItem as IEsdContent;
                    // A null pick or a failed download inserts nothing.
                    if (esdContent != null && ContentDownloadAdapter.DownloadContent(esdContent))
                    {

                        AEXLAXLocation itemLocation = new AEXLAXLocation();

                        itemLocation.Path = esdContent.LaxAexPath;
                        itemLocation.Index = esdContent.Index;
                        itemLocation.Name = (esdContent as IContent).Name;
                        ActiveView.InsertController.DoInsertPhotoFrame(itemLocation);
                    }
                }
            }

            e.Handled = true;
        }

        private void StartSelectGraphicFromFileDialogCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.IsViewAvailable;
            e.Handled = true;
        }

        private void StartSelectGraphicFromFileDialogCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Insertion from a file uses the same localized filter and remembered picture folder
            // as photo replacement.
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = App.StrDict["strAllSupportedPhotoFileList"] + "|" + App.StrDict["strBitmapFileList"] + "|" + App.StrDict["strJpgFileList"] + "|" + App.StrDict["strTiffFileList"] + "|" + App.StrDict["strGifFileList"] + "|" + App.StrDict["strPcxFileList"] + "|" + App.StrDict["strPngFileList"] + "|" + App.StrDict["strTargaFileList"] + "|" + App.StrDict["strAllFileList"];
            if (String.IsNullOrEmpty(PrintArtistNetShell.Properties.Settings.Default.PicturePath))
            {
                openDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
            }
            else
            {
                openDialog.InitialDirectory = PrintArtistNetShell.Properties.Settings.Default.PicturePath;
            }

            if (openDialog.ShowDialog() == true)
            {
                // The folder is remembered before insertion, so it is kept even if the insert
                // itself fails.
                PrintArtistNetShell.Properties.Settings.Default.PicturePath = Path.GetDirectoryName(openDialog.FileName);

                // Unlike photo replacement, insertion relies on the dialog's result alone and does
                // no extra existence check.
                ActiveView.InsertController.DoInsertGraphicFromFile(openDialog.FileName);

                if (ZENMEZOUserExperience.IsEnabled)
                {
                    // The usage event for adding from a file is logged only after the dialog
                    // returns true.
                    ZENMEZOUserExperience.Log(ZenmezoUeEventType.Command, ZenmezoUeEvent.GRAPHIC_ADDFROMFILE);
                }
            }
            e.Handled = true;
        }

        private void StartLayerPropertyDialogCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Enabled only while the navigation service's current state is the art-studio state,
            // compared by reference identity.
            e.CanExecute = this.IsViewAvailable && Object.ReferenceEquals(App.NavigationService.ArtStudioState, App.NavigationService.CurrentState);
            e.Handled = true;
        }

        private void StartLayerPropertyDialogCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // The layer window receives the active view, and its dialog result is stored but not
            // used.
            AlreVio.Feature.Layer.LayerWindow layerWindow = new AlreVio.Feature.Layer.LayerWindow(ActiveView);
            layerWindow.Owner = this;
            bool? result = layerWindow.ShowDialog();
        }

        #endregion
    }
}
