using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using ContentManagement.Interface;
using MonetData.Enum;
using MonetData.ObjectProperty.ElementProperty;
using MonetData.Struct;
using MonetFramework;
using PAShell.Calendar;
using PrintArtistNetShell.SpellCheck;
using PrintArtistNetShell.Windows;
using Telranix.PrintArtist.InterOp;
using Telranix.PrintArtist.Windows;
using WpfPhotoEditor;

namespace AlreVio
{
    public partial class Shell
    {
        #region Calendar dialogs

        private void StartCalendarStyleDialogCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.IsViewAvailable && ActiveView.SelectionType == SelectionType.Calendar;
            e.Handled = true;
        }

        /// <summary>
        /// The style (gridlines) of the selected calendar. The dialog's pages change the calendar
        /// as the user goes; a cancelled dialog puts the gridlines back.
        /// </summary>
        private void StartCalendarStyleDialogCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MonetCalendar calendar = ActiveView.CalendarController.GetCalendarProperties();
            if (calendar != null)
            {
                CalendarPropertyWindow win = new CalendarPropertyWindow(ActiveView.CalendarController, calendar);
                win.Owner = this;
                win.ShowDialog();
            }
            e.Handled = true;
        }

        private void StartCalendarDateDialogCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.IsViewAvailable && ActiveView.SelectionType == SelectionType.Calendar;
            e.Handled = true;
        }

        /// <summary>
        /// The text and picture of the selected day of the calendar. The dialog edits a copy on
        /// its own preview; only OK hands the result to the document.
        /// </summary>
        private void StartCalendarDateDialogCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MonetCalendarCell cell = ActiveView.CalendarController.GetCalendarCellProperties();
            if (cell != null)
            {
                CalendarCellPropertyWindow win = new CalendarCellPropertyWindow(cell);
                win.Owner = this;
                if (win.ShowDialog() == true)
                {
                    MonetEngine.Controller.CalendarController controller = ActiveView.CalendarController;
                    controller.DoChangeItemCellText(cell.CellDate, cell.CellText);
                    if (cell.CellText.Length > 0)
                    {
                        controller.DoApplyStyleCellItemText(cell.CellDate, cell.TextStyle);
                        controller.DoChangeCellUserTextSize(cell.CellDate, cell.TextStyle.FontSize);
                    }

                    switch (win.ActionToGraphic)
                    {
                        case CalendarCellPropertyWindow.GraphicAction.DeleteGraphic:
                            controller.DoRemoveDayCellGraphic(cell.CellDate);
                            break;
                        case CalendarCellPropertyWindow.GraphicAction.ReplaceFromFile:
                            controller.DoRemoveDayCellGraphic(cell.CellDate);
                            controller.DoInsertDayCellImportGraphic(win.GraphicPath, cell.CellDate);
                            break;
                        case CalendarCellPropertyWindow.GraphicAction.ReplaceWithAEXPath:
                            controller.DoRemoveDayCellGraphic(cell.CellDate);
                            controller.DoInsertDayCellRepGraphic(win.AEXPath, cell.CellDate);
                            break;
                    }
                    if (cell.GraphicStyle.IsGraphic)
                    {
                        controller.DoApplyStyleCellItemGraphic(cell.GraphicStyle.Size, cell.GraphicStyle.HoriAlign, cell.GraphicStyle.VertAlign, cell.CellDate);
                    }
                }
            }
            e.Handled = true;
        }

        #endregion

        #region Spell check

        private void StartSpellCheckDialogCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.IsViewAvailable;
            e.Handled = true;
        }

        /// <summary>
        /// The engine walks the text of the document and drives the dialog through its
        /// ISpellCheckUI; the prompts ask whether to go on and tell when the check is done.
        /// </summary>
        private void StartSpellCheckDialogCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            EndPhotoFrameEditing.DoIt();
            SpellCheckWindow win = new SpellCheckWindow();
            win.Owner = this;
            ActiveView.SpellCheckController.DoSpellCheck(win, new CompleteCheckPromptWindow(), new ContinueRunCheckPromptWindow());
            e.Handled = true;
        }

        #endregion

        #region Outline and frame shape

        private void SetOutlineThicknessCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.IsViewAvailable && ActiveView.ShapeEffectController.CanSetOutlineThickness();
            e.Handled = true;
        }

        /// <summary>
        /// The parameter is the thickness, a boxed int from the menu (hundredths of a point) or a
        /// boxed double from a slider; a double is truncated.
        /// </summary>
        private void SetOutlineThicknessCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            int thickness = (int)Convert.ToDouble(e.Parameter);
            ActiveView.ShapeEffectController.DoSetOutlineThickness(thickness);
            e.Handled = true;
        }

        private void SetFrameShapeCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.IsViewAvailable && ActiveView.ShapeEffectController.CanSetFrameShape();
            e.Handled = true;
        }

        /// <summary>
        /// The parameter is the frame shape of the text or shape: 0 rectangle, 1 curve up, 2 curve
        /// down.
        /// </summary>
        private void SetFrameShapeCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ActiveView.ShapeEffectController.DoSetFrameShape(Convert.ToInt32(e.Parameter));
            e.Handled = true;
        }

        #endregion

        #region Special characters

        private void InsertSpecialCharCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.IsViewAvailable;
            e.Handled = true;
        }

        /// <summary>
        /// Each character inserted from the picker is added to the end of the selected text, or,
        /// when no text is selected, becomes a new text. Closing the picker inserts nothing.
        /// </summary>
        private void InsertSpecialCharCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SpecialCharsWindow wnd = new SpecialCharsWindow();
            wnd.Owner = this;
            TitleText selected = ActiveView.ObjectController.GetSelectionProperty() as TitleText;
            wnd.CharsFont = new System.Windows.Media.FontFamily(selected != null && !string.IsNullOrEmpty(selected.FontName) ? selected.FontName : "Arial");
            wnd.InsertButtonClicked += OnInsertSpecialChar;
            wnd.ShowDialog();
            wnd.InsertButtonClicked -= OnInsertSpecialChar;
            e.Handled = true;
        }

        private void OnInsertSpecialChar(object sender, EventArgs e)
        {
            SpecialCharsWindow wnd = (SpecialCharsWindow)sender;
            TitleText selected = ActiveView.ObjectController.GetSelectionProperty() as TitleText;
            if (ActiveView.SelectionType == SelectionType.SELECTIONNORMALTEXT && selected != null)
            {
                ActiveView.TextController.DoSetText(selected.Text + wnd.SelectedChar);
            }
            else
            {
                ActiveView.InsertController.DoInsertTitleText(wnd.SelectedChar, wnd.CharsFont.Source, true, false);
            }
        }

        #endregion

        #region Photo editing

        private void EditPhotoCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The photo editor is off in the trial edition and where the feature is not installed.
            bool canEdit = false;
            if (this.IsViewAvailable && !App.IsTrial && ConfigReader.IsPhotoPowerEnabled)
            {
                if (ActiveView.SelectionType == SelectionType.SELECTIONPHOTO)
                {
                    canEdit = true;
                }
                else if (ActiveView.SelectionType == SelectionType.SELECTIONPHOTOFRAME)
                {
                    canEdit = ActiveView.PhotoFrameController.CanSetComposition();
                }
            }
            e.CanExecute = canEdit;
            e.Handled = true;
        }

        /// <summary>
        /// The photo (or the photo of the selected frame) is written to a temporary file, edited
        /// there in the photo editor and read back only when the editor returns OK.
        /// </summary>
        private void EditPhotoCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActiveView.SelectionType == SelectionType.SELECTIONPHOTOFRAME)
            {
                string fileName = Path.GetTempFileName();
                if (ActiveView.PhotoFrameController.SavePhoto(fileName))
                {
                    PhotoEditWindow photoEditWindow = new PhotoEditWindow(PhotoEditorMode.FromFile, "ZENMEZO2012", ConfigReader.LocaleString);
                    photoEditWindow.Owner = this;
                    photoEditWindow.ImageFilename = fileName;
                    if (photoEditWindow.ShowDialog() == true)
                    {
                        ActiveView.PhotoFrameController.DoEditPhotoToPhotoFrameFromFile(fileName);
                    }
                }
                // The engine keeps its own copy of the photo it is handed.
                File.Delete(fileName);
            }
            else
            {
                string temp = ActiveView.PhotoGraphicController.ExtractGraphicToTempPNGFile();
                if (!string.IsNullOrEmpty(temp))
                {
                    PhotoEditWindow photoEditWindow = new PhotoEditWindow(PhotoEditorMode.SingleImage, "ZENMEZO2012", ConfigReader.LocaleString);
                    photoEditWindow.Owner = this;
                    photoEditWindow.ImageFilename = temp;
                    if (photoEditWindow.ShowDialog() == true)
                    {
                        // The edited file now holds the photo.
                        ActiveView.PhotoGraphicController.ReplaceObjectWithGraphic(temp, true);
                    }
                    File.Delete(temp);
                }
            }
            e.Handled = true;
        }

        private void EditTextOrReplaceGraphicCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            bool canExecute = false;
            if (this.IsViewAvailable)
            {
                // The selection types that EditTextOrReplaceGraphicCommand_Executed opens a
                // dialog for.
                switch (ActiveView.SelectionType)
                {
                    case SelectionType.SELECTIONNORMALTEXT:
                    case SelectionType.SELECTIONGRAPHIC:
                    case SelectionType.SELECTIONVECTORGRAPHIC:
                    case SelectionType.SELECTIONQRCODE:
                    case SelectionType.SELECTIONSHAPE:
                    case SelectionType.SELECTIONPHOTOFRAME:
                    case SelectionType.SELECTIONPHOTO:
                    case SelectionType.SELECTIONPHOTOFRAMEPHOTO:
                        canExecute = true;
                        break;
                }
            }
            e.CanExecute = canExecute;
            e.Handled = true;
        }

        #endregion

        #region Photo frames

        /// <summary>
        /// Replaces the selected photo frame with one chosen from the photo frame file.
        /// </summary>
        private void PhotoFrameReplaceFrameCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            EndPhotoFrameEditing.DoIt();
            InsertItemWindow insertPhotoFrameWindow = new InsertItemWindow(ConfigReader.PhotoFramesFile, null, null, App.StrDict["strPhotoFrame"], false);
            insertPhotoFrameWindow.Owner = this;
            insertPhotoFrameWindow.Title = App.StrDict["strMenuReplacePhotoFrame"];
            if (insertPhotoFrameWindow.ShowDialog() == true)
            {
                IEsdContent esdContent = insertPhotoFrameWindow.SelectedItem as IEsdContent;
                if (esdContent != null && ContentDownloadAdapter.DownloadContent(esdContent))
                {
                    AEXLAXLocation itemLocation = new AEXLAXLocation();
                    itemLocation.Path = esdContent.LaxAexPath;
                    itemLocation.Index = esdContent.Index;
                    itemLocation.Name = (esdContent as IContent).Name;
                    ActiveView.PhotoFrameController.ReplacePhotoFrameWithPhotoFrame(itemLocation);
                }
            }
            e.Handled = true;
        }

        private void PhotoFrameAddPhotoCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.IsViewAvailable && ActiveView.SelectionType == SelectionType.SELECTIONPHOTOFRAME;
            e.Handled = true;
        }

        /// <summary>
        /// Puts a photo file into the selected frame; the folder is remembered like the other
        /// photo dialogs do. A cancelled dialog changes nothing.
        /// </summary>
        private void PhotoFrameAddPhotoCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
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

            if (openDialog.ShowDialog() == true && File.Exists(openDialog.FileName))
            {
                PrintArtistNetShell.Properties.Settings.Default.PicturePath = Path.GetDirectoryName(openDialog.FileName);
                ActiveView.PhotoFrameController.DoEditPhotoToPhotoFrameFromFile(openDialog.FileName);
            }
            e.Handled = true;
        }

        private void PhotoFrameCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.IsViewAvailable && ActiveView.SelectionType == SelectionType.SELECTIONPHOTOFRAME;
            e.Handled = true;
        }

        private void PhotoFrameAddFromTwainCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ActiveView.PhotoFrameController.DoAddPhotoFromTwain();
            e.Handled = true;
        }

        private void PhotoFrameAddFromClipboardCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ActiveView.PhotoFrameController.DoAddPhotoFromClipboard();
            e.Handled = true;
        }

        #endregion
    }
}
