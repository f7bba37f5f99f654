/*
 * Runs a modal dialog that edits one calendar cell's text, text style and graphic, with a live
 * preview. The constructor stores the MonetCalendarCell as the data context and wires the control
 * handlers, and Loaded builds the preview and loads the controls. Each text handler writes into
 * _cellProp and then calls DoChange, and each graphic handler calls ApplyGraphicStyle, so the
 * preview follows every edit. RegisterEvent and UnregisterEvent wrap code-driven control updates
 * so those updates are not taken as user edits. After the dialog closes, the caller reads
 * DialogResult, ActionToGraphic, GraphicPath and AEXPath to see what to do with the cell's
 * graphic.
 */
namespace PAShell.Calendar
{
    using Telranix.PrintArtist.InterOp;
    using Telranix.PrintArtist.Windows;
    using ContentManagement.Interface;
    using AlreVio;
    using AlreVio.HcsUserExperience;
    using AlreVio.UserControls;
    using AlreVio.UserControls.ColorUI;
    using Microsoft.Win32;
    using MonetData;
    using MonetData.Enum;
    using MonetData.ObjectProperty.ElementProperty;
    using MonetData.Struct;
    using MonetEngine;
    using MonetFramework;
    using PrintArtistNetShell.Properties;
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Markup;
    using System.Windows.Media;
    using WpfPhotoEditor;
    using WpfPhotoEditor.UserExperience;

    public partial class CalendarCellPropertyWindow : Window
    {
        /// <summary>
        /// Records the last graphic operation the user made, so later actions replace earlier ones.
        /// For example, browsing a file and then deleting leaves DeleteGraphic.
        /// </summary>
        public GraphicAction ActionToGraphic = GraphicAction.NoChange;
        /// <summary>
        /// The cell being edited. Every handler changes this object directly, and the preview is
        /// rebuilt from it.
        /// </summary>
        private MonetCalendarCell _cellProp;
        /// <summary>
        /// Stays null until CalendarCellPropertyWindow_Loaded runs. DoChange, ApplyGraphicStyle and
        /// UpdateGraphicControl with true all need it to be set.
        /// </summary>
        private MonetPreviewView _preview;
        private bool _isInitFontControl;
        /// <summary>
        /// The temp file produced by the last accepted photo edit. OnEditGraphic uses it to decide
        /// whether the previous GraphicPath is its own temp file, which it may delete.
        /// </summary>
        private string _editedGraphicPath;

        public CalendarCellPropertyWindow(MonetCalendarCell cellProp)
        {
            this._cellProp = cellProp;
            this.InitializeComponent();
            this._comboBoxFont.cbName.Style = base.FindResource("styleComboBox_HCS_ReadOnly") as Style;
            this.colorList._cmbColor.Style = base.FindResource("styleComboBox_HCS_ReadOnly") as Style;
            this.DataContext = cellProp;
            // Building the preview is deferred to Loaded, so the handlers wired in the next line
            // can fire before _preview exists.
            base.Loaded += new RoutedEventHandler(this.CalendarCellPropertyWindow_Loaded);
            this.RegisterEvent();
        }

        private void _textContent_TextChanged(object sender, TextChangedEventArgs e)
        {
            this._cellProp.CellText = this._textContent.Text;
            this.DoChange();
        }

        private void ApplyGraphicStyle()
        {
            MonetCalendarCell.CellGraphicStyle graphicStyle = this._cellProp.GraphicStyle;
            // Pushes the stored size and alignment to the preview's graphic for this cell's date.
            // It is called after every insert, so a new graphic takes the current settings.
            this._preview.CalendarController.DoApplyStyleCellItemGraphic(graphicStyle.Size, graphicStyle.HoriAlign, graphicStyle.VertAlign, this._cellProp.CellDate);
        }

        private void buttonBold_Checked(object sender, RoutedEventArgs e)
        {
            // Flips the stored flag instead of reading IsChecked. The model and the toggle button
            // stay in step only because UpdateUI first copies the flag into IsChecked.
            this._cellProp.TextStyle.Bold = !this._cellProp.TextStyle.Bold;
            this.DoChange();
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            base.DialogResult = false;
        }

        private void buttonDecSize_Click(object sender, RoutedEventArgs e)
        {
            // Each click changes the stored size by a fixed 0.01. There is no lower bound here.
            this._cellProp.TextStyle.FontSize -= 0.01f;
            this.DoChange();
        }

        private void buttonIncSize_Click(object sender, RoutedEventArgs e)
        {
            this._cellProp.TextStyle.FontSize += 0.01f;
            this.DoChange();
        }

        private void buttonItalic_Checked(object sender, RoutedEventArgs e)
        {
            this._cellProp.TextStyle.Italic = !this._cellProp.TextStyle.Italic;
            this.DoChange();
        }

        private void buttonUnderline_Checked(object sender, RoutedEventArgs e)
        {
            this._cellProp.TextStyle.Underline = !this._cellProp.TextStyle.Underline;
            this.DoChange();
        }

        private void CalendarCellPropertyWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Creates the preview from the application's active document. It is added to
            // _previewHolder so it appears inside the dialog.
            this._preview = MonetPreviewView.CreatePreview(MonetApplication.Me.ActiveView.Document, PreviewType.CalendarCell);
            Color workspaceBkColor = Color.FromArgb(0xff, 0xc2, 0xe7, 0xd9);
            this._preview.SetWorkspaceColor(workspaceBkColor);
            this._previewHolder.Children.Add(this._preview);
            base.UpdateLayout();
            this._textContent.MaxLength = 0x200;
            // Enables or disables the graphic controls according to whether the cell already has a
            // graphic.
            this.UpdateGraphicControl(this._cellProp.GraphicStyle.IsGraphic);
            foreach (GraphicPosition position in GraphicPosition.GetList())
            {
                this.listPosition.Items.Add(position);
            }
            // Selects the first of the nine positions whose horizontal and vertical alignment
            // match the cell's graphic. If none match, nothing is selected.
            foreach (GraphicPosition position2 in this.listPosition.Items)
            {
                if ((position2.HoriAlign == this._cellProp.GraphicStyle.HoriAlign) && (position2.VertAlign == this._cellProp.GraphicStyle.VertAlign))
                {
                    this.listPosition.SelectedItem = position2;
                    break;
                }
            }
            // Hooked up only after the initial selection, so choosing the starting item does not
            // re-apply the graphic style.
            this.listPosition.SelectionChanged += new SelectionChangedEventHandler(this.listPosition_SelectionChanged);
            this.UpdateUI();
            // The edit-picture button is removed entirely when photo editing is not enabled or the
            // app is a trial. UpdateGraphicControl only toggles whether it is enabled.
            if (!ConfigReader.IsPhotoPowerEnabled || App.IsTrial)
            {
                this.buttonEditPic.Visibility = Visibility.Collapsed;
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this._cellProp.TextStyle.Color = this.colorList.Color;
            this.DoChange();
        }

        private void DoChange()
        {
            // The text is always pushed to the preview. Style and size are applied only when the
            // text is not empty, so clearing the text sends only the empty text.
            this._preview.CalendarController.DoChangeItemCellText(this._cellProp.CellDate, this._cellProp.CellText);
            if (this._cellProp.CellText.Length > 0)
            {
                this._preview.CalendarController.DoApplyStyleCellItemText(this._cellProp.CellDate, this._cellProp.TextStyle);
                this._preview.CalendarController.DoChangeCellUserTextSize(this._cellProp.CellDate, this._cellProp.TextStyle.FontSize);
            }
        }

        private void listHorAlign_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Casts the list position straight to the enum. The item order in listHorAlign must
            // match the enum's numbering, and UpdateUI relies on the same order in reverse.
            this._cellProp.TextStyle.HorAlign = (MonetCalendar.TblHorizontalAlignment) this.listHorAlign.SelectedIndex;
            this.DoChange();
        }

        private void listPosition_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Both alignments come from the selected GraphicPosition, one of the nine made by
            // GraphicPosition.GetList.
            this._cellProp.GraphicStyle.VertAlign = ((GraphicPosition) this.listPosition.SelectedItem).VertAlign;
            this._cellProp.GraphicStyle.HoriAlign = ((GraphicPosition) this.listPosition.SelectedItem).HoriAlign;
            this.ApplyGraphicStyle();
        }

        private void listVerAlign_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this._cellProp.TextStyle.VerAlign = (MonetCalendar.TblVerticalAlignment) this.listVerAlign.SelectedIndex;
            this.DoChange();
        }

        private void OnBrowseFileSystem(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog;
            bool? nullable;
            dialog = new OpenFileDialog {
                CheckFileExists = true,
                CheckPathExists = true,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                Filter = App.StrDict["strFilterImage"]
            };
            nullable = dialog.ShowDialog();
            // ShowDialog returns a nullable bool, and only an explicit true counts as the user
            // choosing a file.
            if (nullable.HasValue && nullable.Value)
            {
                this.GraphicPath = dialog.FileName;
                this.ActionToGraphic = GraphicAction.ReplaceFromFile;
                // Removes the existing graphic before importing the file, so the cell never holds
                // two graphics. The cell's size and position are then applied to the new one.
                this._preview.CalendarController.DoRemoveDayCellGraphic(this._cellProp.CellDate);
                this._preview.CalendarController.DoInsertDayCellImportGraphic(dialog.FileName, this._cellProp.CellDate);
                this.ApplyGraphicStyle();
                this._cellProp.GraphicStyle.IsGraphic = true;
                this.UpdateGraphicControl(this._cellProp.GraphicStyle.IsGraphic);
            }
        }

        private void OnBrowseLibrary(object sender, RoutedEventArgs e)
        {
            InsertItemWindow window = new InsertItemWindow(null, Settings.Default.LastClipArtPath, null, "Clip Art", true) {
                Owner = MonetApplication.Me.MainWindow
            };
            bool? nullable = window.ShowDialog();
            if (nullable.HasValue && nullable.Value)
            {
                IEsdContent selectedItem = window.lst.SelectedItem as IEsdContent;
                // Continues only if a content item was selected and
                // ContentDownloadAdapter.DownloadContent reports success for it. Otherwise the
                // cell stays unchanged.
                if ((selectedItem != null) && ContentDownloadAdapter.DownloadContent(selectedItem))
                {
                    // Builds the library location from the content's path, index and name. It is
                    // kept in AEXPath for the caller, which ReplaceWithAEXPath points to.
                    AEXLAXLocation imageToInsert = new AEXLAXLocation {
                        Path = ((ILaxAexContent) selectedItem).LaxAexPath,
                        Index = ((ILaxAexContent) selectedItem).Index,
                        Name = ((IContent) selectedItem).Name
                    };
                    this._preview.CalendarController.DoRemoveDayCellGraphic(this._cellProp.CellDate);
                    this._preview.CalendarController.DoInsertDayCellRepGraphic(imageToInsert, this._cellProp.CellDate);
                    this.AEXPath = imageToInsert;
                    this.ActionToGraphic = GraphicAction.ReplaceWithAEXPath;
                    this.ApplyGraphicStyle();
                    this._cellProp.GraphicStyle.IsGraphic = true;
                    this.UpdateGraphicControl(this._cellProp.GraphicStyle.IsGraphic);
                }
            }
        }

        private void OnCustomColorClicked(object sender, RoutedEventArgs e)
        {
            CustomCalendarColorWindow window;
            bool? nullable;
            window = new CustomCalendarColorWindow {
                Owner = MonetApplication.Me.MainWindow,
                Color = this.colorList.Color
            };
            nullable = window.ShowDialog();
            if (nullable.Value)
            {
                // Handlers are detached while the combo box takes the new color, so
                // ComboBox_SelectionChanged does not fire. The model and preview are then updated
                // once, explicitly, below.
                this.UnregisterEvent();
                this.colorList.Color = window.Color;
                this.RegisterEvent();
                this._cellProp.TextStyle.Color = this.colorList.Color;
                this.DoChange();
            }
        }

        private void OnDecreaseGraphicSize(object sender, RoutedEventArgs e)
        {
            // Steps down from the rounded size and never goes below 0.05. For example, 0.237
            // rounds to 0.24 and becomes 0.19, while 0.07 would give 0.02, which is raised to
            // 0.05.
            this._cellProp.GraphicStyle.Size = Math.Max((float) (this.RoundGraphicSizePercentage() - 0.05f), 0.05f);
            this.ApplyGraphicStyle();
        }

        private void OnDeleteGraphic(object sender, RoutedEventArgs e)
        {
            // Only the preview's graphic is removed here. The caller must act on DeleteGraphic to
            // remove it from the real cell.
            this.ActionToGraphic = GraphicAction.DeleteGraphic;
            this._preview.CalendarController.DoRemoveDayCellGraphic(this._cellProp.CellDate);
            this._cellProp.GraphicStyle.IsGraphic = false;
            this.UpdateGraphicControl(this._cellProp.GraphicStyle.IsGraphic);
        }

        private void OnEditGraphic(object sender, RoutedEventArgs e)
        {
            PhotoEditWindow window;
            bool? nullable;
            if (!ConfigReader.IsPhotoPowerEnabled)
            {
                return;
            }
            // Asks the controller to write the cell's current graphic to a temp file. If no path
            // comes back, or the file does not exist, nothing happens.
            string str = this._preview.CalendarController.GetGraphicAsTempFile(this._cellProp.CellDate);
            if ((str != null) && File.Exists(str))
            {
                if (App.IsTrial)
                {
                    return;
                }
                // Opens the photo editor on the temp file. After an accepted edit, that same path
                // is re-imported below.
                window = new PhotoEditWindow(PhotoEditorMode.EditOfPackage, "HCS2012", ConfigReader.LocaleString);
                window.Owner = MonetApplication.Me.MainWindow;
                window.UELogNotify += new RoutedEventHandler(this.PhotoEditor_UELogNotify);
                window.ImageFilename = str;
                window.Owner = MonetApplication.Me.MainWindow;
                nullable = window.ShowDialog();
                if (nullable.Value)
                {
                    // Deletes the old file only when it came from an earlier edit in this dialog.
                    // A file the user picked through OnBrowseFileSystem is never deleted, and any
                    // error from the delete is ignored.
                    if ((this.GraphicPath == this._editedGraphicPath) && File.Exists(this.GraphicPath))
                    {
                        try
                        {
                            File.Delete(this.GraphicPath);
                        }
                        catch
                        {
                        }
                    }
                    this.GraphicPath = str;
                    this._editedGraphicPath = str;
                    this.ActionToGraphic = GraphicAction.ReplaceFromFile;
                    this._preview.CalendarController.DoRemoveDayCellGraphic(this._cellProp.CellDate);
                    this._preview.CalendarController.DoInsertDayCellImportGraphic(str, this._cellProp.CellDate);
                    this.ApplyGraphicStyle();
                    this._cellProp.GraphicStyle.IsGraphic = true;
                    this.UpdateGraphicControl(this._cellProp.GraphicStyle.IsGraphic);
                }
                // Detached whether or not the edit was accepted, so the window's logging handler
                // does not stay subscribed.
                window.UELogNotify -= new RoutedEventHandler(this.PhotoEditor_UELogNotify);
            }
        }

        private void OnFontNameChanged(object sender, SelectionChangedEventArgs e)
        {
            // Font changes are ignored while _isInitFontControl is true.
            if (!this._isInitFontControl)
            {
                this._cellProp.TextStyle.FontName = (string) this._comboBoxFont.FontListComboBox.SelectedValue;
                this.DoChange();
            }
        }

        private void OnIncreaseGraphicSize(object sender, RoutedEventArgs e)
        {
            // Steps up from the rounded size with no upper bound. For example, 0.237 becomes 0.24
            // and then 0.29.
            this._cellProp.GraphicStyle.Size = this.RoundGraphicSizePercentage() + 0.05f;
            this.ApplyGraphicStyle();
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            base.DialogResult = true;
        }

        private void PhotoEditor_UELogNotify(object sender, RoutedEventArgs e)
        {
            // Assumes every UELogNotify event carries UEEventArgs. The event is logged only when
            // HCS user-experience logging is enabled.
            UEEventArgs args = (UEEventArgs) e;
            if (HCSUserExperience.IsEnabled)
            {
                HCSUserExperience.Log(HcsUeEventType.Command, (HcsUeEvent) args.EventId, args.EventMessage);
            }
        }

        private float RoundGraphicSizePercentage()
        {
            // Rounds the size to two decimals by adding half and taking the floor. For example,
            // 0.237 gives 23.7 + 0.5 = 24.2, floored to 24, which is 0.24.
            return ((float) Math.Floor((this._cellProp.GraphicStyle.Size * 100f) + 0.5f)) / 100f;
        }

        /// <summary>
        /// Must detach exactly the handlers RegisterEvent attaches. If they differ, a handler could
        /// end up attached twice and run twice per edit.
        /// </summary>
        private void UnregisterEvent()
        {
            this._textContent.TextChanged -= new TextChangedEventHandler(this._textContent_TextChanged);
            this._comboBoxFont.FontListComboBox.SelectionChanged -= new SelectionChangedEventHandler(this.OnFontNameChanged);
            this.buttonBold.Click -= new RoutedEventHandler(this.buttonBold_Checked);
            this.buttonItalic.Click -= new RoutedEventHandler(this.buttonItalic_Checked);
            this.buttonUnderline.Click -= new RoutedEventHandler(this.buttonUnderline_Checked);
            this.listHorAlign.SelectionChanged -= new SelectionChangedEventHandler(this.listHorAlign_SelectionChanged);
            this.listVerAlign.SelectionChanged -= new SelectionChangedEventHandler(this.listVerAlign_SelectionChanged);
            this.colorList.ComboBox.SelectionChanged -= new SelectionChangedEventHandler(this.ComboBox_SelectionChanged);
        }

        private void UpdateGraphicControl(bool enabled)
        {
            this.groupGraphicSize.IsEnabled = enabled;
            this.buttonDelPic.IsEnabled = enabled;
            bool flag = false;
            if (enabled)
            {
                flag = this._preview.CalendarController.CanEditGraphic(this._cellProp.CellDate);
            }
            // Edit is allowed only when a graphic exists and the controller says this cell's
            // graphic can be edited. Size and delete depend only on whether a graphic exists.
            this.buttonEditPic.IsEnabled = enabled ? flag : false;
        }

        private void UpdateUI()
        {
            // Copies the model into the controls with handlers detached, so these assignments do
            // not write back into _cellProp or trigger DoChange.
            this.UnregisterEvent();
            this._textContent.Text = this._cellProp.CellText;
            this._comboBoxFont.FontListComboBox.SelectedValue = this._cellProp.TextStyle.FontName;
            this.buttonUnderline.IsChecked = new bool?(this._cellProp.TextStyle.Underline);
            this.buttonBold.IsChecked = new bool?(this._cellProp.TextStyle.Bold);
            this.buttonItalic.IsChecked = new bool?(this._cellProp.TextStyle.Italic);
            this.listHorAlign.SelectedIndex = (int) this._cellProp.TextStyle.HorAlign;
            this.listVerAlign.SelectedIndex = (int) this._cellProp.TextStyle.VerAlign;
            this.colorList.Color = this._cellProp.TextStyle.Color;
            this.RegisterEvent();
        }

        private void RegisterEvent()
        {
            this._textContent.TextChanged += new TextChangedEventHandler(this._textContent_TextChanged);
            this._comboBoxFont.FontListComboBox.SelectionChanged += new SelectionChangedEventHandler(this.OnFontNameChanged);
            this.buttonBold.Click += new RoutedEventHandler(this.buttonBold_Checked);
            this.buttonItalic.Click += new RoutedEventHandler(this.buttonItalic_Checked);
            this.buttonUnderline.Click += new RoutedEventHandler(this.buttonUnderline_Checked);
            this.listHorAlign.SelectionChanged += new SelectionChangedEventHandler(this.listHorAlign_SelectionChanged);
            this.listVerAlign.SelectionChanged += new SelectionChangedEventHandler(this.listVerAlign_SelectionChanged);
            this.colorList.ComboBox.SelectionChanged += new SelectionChangedEventHandler(this.ComboBox_SelectionChanged);
        }

        public AEXLAXLocation AEXPath { get; set; }

        public string GraphicPath { get; set; }

        public enum GraphicAction
        {
            NoChange = 1,
            DeleteGraphic = 2,
            ReplaceFromFile = 3,
            ReplaceWithAEXPath = 4
        }
    }
}
