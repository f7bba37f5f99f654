/*
 * Dialog for choosing a paper size and symmetric margins for a FaceDimensions layout of items
 * arranged across and down with spacing, with each change shown in a preview view. The caller must
 * set FaceDimensions and call SetPreviewControl before the window loads. Slider, text box and
 * paper-size edits change margins or canvas size, then step item size, spacing and margins by
 * MinChange until the parts add up to the canvas again. A slider move that cannot fit is rejected.
 * The _initializing flag marks writes made by code, so the value handlers skip them. OK and Cancel
 * only set DialogResult.
 */
using System;
using System.Windows;

using System.Collections.Generic;
using MonetData.Enum;
using MonetData.Struct;
using Telranix.ZENMEZO.Data;
using MonetEngine;
using System.Windows.Controls;
using MonetEngine.Controller;
using MonetFramework;
using MonetData;
using System.Windows.Media;

namespace AlreVio.Windows
{
    /// <summary>
    /// Interaction logic for SimpleDimensionsWindow.xaml
    /// </summary>
    public partial class SimpleDimensionsWindow : Window
    {
        /// <summary>
        /// Raised after the advanced dialog's dimensions have been applied to the active document.
        /// The event is static, so its handlers are not tied to one window instance.
        /// </summary>
        public delegate void OnFacesMayChanged();
        public static event OnFacesMayChanged FacesMayChanged;

        /// <summary>
        /// Step size of every adjustment loop. The fit checks accept a total within 10 * MinChange
        /// = 0.001 of the canvas size.
        /// </summary>
        private static double MinChange = 0.0001;
        /// <summary>
        /// PaperNumber that marks the custom paper entry. That entry's PaperName is a format string
        /// filled with the canvas's shorter and longer side.
        /// </summary>
        private static int CustomDimensionNumber = -1001;

        /// <summary>
        /// Baseline copy taken on the first FaceDimensions assignment. Borderless mode restarts
        /// from it, and the advanced dialog receives it.
        /// </summary>
        FaceDimensions _savedFaceDimensions = null;
        FaceDimensions _faceDimensions = null;
        /// <summary>
        /// True while code writes values into sliders or text boxes, so their handlers return at
        /// once instead of refitting the layout or recursing.
        /// </summary>
        bool _initializing;
        bool _resizeObjectToProject = false;

        MonetPreviewView _thePreview = null;
        #region private method

        /// <summary>
        /// Number format for margin text: four decimals for inches, three for any other unit. For
        /// example, 0.25 shows as 0.2500 or 0.250.
        /// </summary>
        string UnitFormat
        {
            get
            {
                string format = "F04";
                if (UserPreferenceController.MeasurementUnit != MeasurementUnitType.INCH)
                    format = "F03";
                return format;
            }
        }
        #endregion

        #region public method
        public FaceDimensions FaceDimensions
        {
            get
            {
                return _faceDimensions;
            }
            // Keeps the caller's object itself, so edits made in this window change it directly.
            // Only the first assignment fills the baseline; later assignments leave it as it is.
            set
            {
                _faceDimensions = value;
                if (_savedFaceDimensions == null)
                    _savedFaceDimensions = _faceDimensions.Clone();
            }
        }

        /// <summary>
        /// Read-only here. It is set by the resize checkbox handlers and passed to the preview and
        /// to the advanced dialog.
        /// </summary>
        public bool ResizeObjectToProject
        {
            get
            {
                return _resizeObjectToProject;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the SimpleDimensionsWindow class.
        /// </summary>
        public SimpleDimensionsWindow()
        {
            InitializeComponent();
            // Both margin sliders share the maximum reported by DimensionsController, so a slider
            // cannot go above it.
            InitializeControll();
        }
        #endregion

        #region Event Handlers
        private void InitializeControll()
        {
            double maxDimension = 0;
            DimensionsController.GetMaximumDimension(ref maxDimension);
            _sliderLeftRight.Maximum = maxDimension;
            _sliderTopBottom.Maximum = maxDimension;
        }
        /// <summary>
        /// Runs setup in this order: fill the paper list, copy margins into the controls, select
        /// margin type 1, then preview. Selecting type 1, if it changes the selection, enables the
        /// margin controls through its handler.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this)) return;

            // Selecting a paper entry in here runs cbxPageDimensions_SelectionChanged. That
            // handler refits the layout only if the entry's size differs from the canvas.
            InitializeDimensionsSetting();
            UpdateDimensionsData(false);
            _groupMargins.Header = _groupMargins.Header + "(" + UserPreferenceController.MeasurementLabel + ")";
            _lbxPrjMarginType.SelectedIndex = 1;
            _lbxPrjMarginType.Focus();
            ForePreview();
        }

        /// <summary>
        /// Builds the paper list from all stored settings. Every standard entry is listed, and the
        /// custom entry is added only when no standard entry matches the canvas. If neither case
        /// applies, the combo box gets no items.
        /// </summary>
        private void InitializeDimensionsSetting()
        {
            List<DimensionSettings> listSuitableDimensions = new List<DimensionSettings>();
            List<DimensionSettings> listAllStandDimensions = zenmezoPaperMapping.QueryLayoutDimensionSettings();
            DimensionSettings ds = null;
            DimensionSettings customDS = null;
            foreach (DimensionSettings setting in listAllStandDimensions)
            {
                // The custom entry is rewritten to the canvas size in landscape form, with the
                // longer side as width. For example, a canvas 8.5 wide and 11 high gives width 11
                // and height 8.5.
                if (setting.PaperNumber == CustomDimensionNumber)
                {
                    double min = Math.Min(_faceDimensions.canvasProps.Height, _faceDimensions.canvasProps.Width);
                    double max = Math.Max(_faceDimensions.canvasProps.Height, _faceDimensions.canvasProps.Width);
                    customDS = setting;
                    customDS.PaperName = string.Format(setting.PaperName, min, max);
                    customDS.PaperSheetWidth = (float)max;
                    customDS.PaperSheetHeight = (float)min;
                    continue;
                }

                // The match tolerance is 0.01 for inches and 0.0254 for any other unit.
                double diff = 0.01;
                if (UserPreferenceController.MeasurementUnit != MeasurementUnitType.INCH)
                    diff *= 2.54;

                listSuitableDimensions.Add(setting);

                // if the paper size exist
                if ((Math.Abs(setting.PaperSheetWidth - _faceDimensions.canvasProps.Width) < diff
                    && Math.Abs(setting.PaperSheetHeight - _faceDimensions.canvasProps.Height) < diff)
                    || (Math.Abs(setting.PaperSheetWidth - _faceDimensions.canvasProps.Height) < diff
                    && Math.Abs(setting.PaperSheetHeight - _faceDimensions.canvasProps.Width) < diff))
                {
                    // Either orientation matches, so an 11 by 8.5 entry fits an 8.5 by 11 canvas.
                    // If several entries match, the last one in the list is selected.
                    ds = setting;
                }
            }

            if (ds != null)
            {
                _cbxPageDimensions.ItemsSource = listSuitableDimensions;
                _cbxPageDimensions.SelectedItem = ds;
            }
            else if (customDS != null)
            {
                listSuitableDimensions.Add(customDS);
                _cbxPageDimensions.ItemsSource = listSuitableDimensions;
                _cbxPageDimensions.SelectedItem = customDS;
            }
        }
        /// <summary>
        /// Update dimensions data between window's internal UI controls and MonetData.Struct.Dimension structs.
        /// </summary>
        /// <param name="bSaveAndValidate">if true, copy from "UI-Controls" to "MonetData.Struct.Dimension" structs; otherwise, copy from "MonetData.Struct.Dimension" to "UI-Controls".</param>
        private void UpdateDimensionsData(bool bSaveAndValidate)
        {
            // Does nothing until FaceDimensions has been set.
            if (_faceDimensions == null)
                return;

            // 1. copy from "UI-Controls" to "MonetData.Struct.Dimension" structs
            if (bSaveAndValidate)
            {
                // Each slider drives both margins of its axis, so the margins on that axis are
                // written equal.
                _faceDimensions.canvasProps.LeftMargin = _sliderLeftRight.Value;
                _faceDimensions.canvasProps.RightMargin = _sliderLeftRight.Value;
                _faceDimensions.canvasProps.TopMargin = _sliderTopBottom.Value;
                _faceDimensions.canvasProps.BottomMargin = _sliderTopBottom.Value;
                DimensionSettings ds = _cbxPageDimensions.SelectedItem as DimensionSettings;

                if (ds != null)
                {
                    // The selected paper entry is overwritten with the current canvas size; the
                    // canvas is not changed from the entry.
                    ds.PaperSheetWidth = (float)_faceDimensions.canvasProps.Width;
                    ds.PaperSheetHeight = (float)_faceDimensions.canvasProps.Height;
                }
            }
            else // 2. copy from "MonetData.Struct.Dimension" to "UI-Controls" 
            {
                // Without this flag, the slider writes below would run OnSliderValueChanged and
                // refit the layout.
                _initializing = true;
                _sliderLeftRight.Value = _faceDimensions.canvasProps.LeftMargin;
                _tbxLeftRight.Text = _faceDimensions.canvasProps.LeftMargin.ToString(this.UnitFormat);
                _sliderTopBottom.Value = _faceDimensions.canvasProps.TopMargin;
                _tbxTopBottom.Text = _faceDimensions.canvasProps.TopMargin.ToString(this.UnitFormat);
                _initializing = false;
            }
        }

        #region Re-set the "Preview Candidat Area"
        public void SetPreviewControl(MonetPreviewView view)
        {
            // Must be called before the window loads, because ForePreview uses this view directly.
            _thePreview = view;
            _previewHolder.Content = view;
        }

        /// <summary>
        /// Refresh the preiview window
        /// </summary>
        private void ForePreview()
        {
            // Sends the working layout object itself, not a copy, together with the current resize
            // flag.
            if (_faceDimensions != null)
                _thePreview.DimensionsController.SetFaceDimensions(_faceDimensions, _resizeObjectToProject, true);
        }
        #endregion

        #endregion

        #region "checkbox" event handler

        private void ResizeObjectToProject_Checked(object sender, RoutedEventArgs e)
        {
            _resizeObjectToProject = true;

            // Margins are taken from the sliders before previewing, so the preview matches the
            // controls.
            UpdateDimensionsData(true);
            ForePreview();
        }

        private void ResizeObjectToProject_UnChecked(object sender, RoutedEventArgs e)
        {
            _resizeObjectToProject = false;

            UpdateDimensionsData(true);
            ForePreview();
        }
        #endregion

        #region <LeftRight - TopBottom> MarginType change event handler

        #region private internal methods

        /// <summary>
        /// Compares the laid-out width with the canvas width: margins plus ItemsAcross items plus
        /// ItemsAcross - 1 gaps. Returns -1 when the total falls short by more than 0.001, +1 when
        /// it exceeds the width by more than 0.001, and 0 otherwise. Example: width 8.5, margins
        /// 0.25, two items of 3.9 and spacing 0.1 give 8.4, so the result is -1.
        /// </summary>
        private int GetHorzontalLayoutStatus(FaceDimensions dimension)
        {
            double totalWidth = dimension.canvasProps.LeftMargin + dimension.canvasProps.RightMargin;
            totalWidth += dimension.ItemWidth * dimension.ItemsAcross;
            totalWidth += (dimension.ItemsAcross - 1) * dimension.HorizontalSpacing;
            double diff = totalWidth - dimension.canvasProps.Width;

            if (diff < -10 * MinChange)         //bigger
                return -1;

            if (diff > 10 * MinChange)        // smaller
                return +1;

            return 0;
        }

        /// <summary>
        /// Same test for height, using the margins, ItemsDown rows of ItemHeight and ItemsDown - 1
        /// vertical gaps.
        /// </summary>
        private int GetVerticalLayoutStatus(FaceDimensions dimension)
        {
            double totalHeight = dimension.canvasProps.TopMargin + dimension.canvasProps.BottomMargin;
            totalHeight += dimension.ItemHeight * dimension.ItemsDown;
            totalHeight += (dimension.ItemsDown - 1) * dimension.VerticalSpacing;
            double diff = totalHeight - dimension.canvasProps.Height;

            if (diff < -10 * MinChange)         //bigger
                return -1;

            if (diff > 10 * MinChange)        // smaller
                return +1;

            return 0;
        }

        /// <summary>
        /// Sets all margins to zero and divides what is left after the gaps evenly among the items.
        /// For example, width 8.5, two across and spacing 0.1 give items of (8.5 - 0.1) / 2 = 4.2.
        /// </summary>
        private void SetToBorderless()
        {
            _faceDimensions.canvasProps.LeftMargin = 0;
            _faceDimensions.canvasProps.RightMargin = 0;
            _faceDimensions.canvasProps.TopMargin = 0;
            _faceDimensions.canvasProps.BottomMargin = 0;

            double totalHorzSpace = (_faceDimensions.ItemsAcross - 1) * _faceDimensions.HorizontalSpacing;
            _faceDimensions.ItemWidth = (_faceDimensions.canvasProps.Width - totalHorzSpace) / _faceDimensions.ItemsAcross;
            double totalVertSpace = (_faceDimensions.ItemsDown - 1) * _faceDimensions.VerticalSpacing;
            _faceDimensions.ItemHeight = (_faceDimensions.canvasProps.Height - totalVertSpace) / _faceDimensions.ItemsDown;
        }

        /// <summary>
        /// Refits after a canvas size change, one axis at a time, each in three phases: item size,
        /// then spacing, then both margins together. Each phase moves its value by MinChange
        /// against the sign of the status until the status reaches 0 or a limit is hit. Returns
        /// false as soon as the width cannot fit, leaving the height untouched. The object is
        /// changed in place either way.
        /// </summary>
        private bool AutoAdjustSpacingFromWidthAndHeight(ref FaceDimensions dimension)
        {
            int status = 0;

            // make sure local width is ok
            while ((status = GetHorzontalLayoutStatus(dimension)) != 0)// not convergent, return
            {
                // Unlike the other loops, this one checks the current width rather than the width
                // after the step.
                if (dimension.ItemWidth < MinChange)
                    break;

                // Status -1 means the row is too short, so the width grows; +1 shrinks it. Each
                // step moves the total by ItemsAcross * MinChange.
                dimension.ItemWidth -= status * MinChange;       // decrease item width
            }

            while ((status = GetHorzontalLayoutStatus(dimension)) != 0) // not convergent, return
            {
                if (dimension.HorizontalSpacing - status * MinChange <= 0)
                    break;

                dimension.HorizontalSpacing -= status * MinChange;        // decrease item spacing
            }

            while ((status = GetHorzontalLayoutStatus(dimension)) != 0
                && dimension.canvasProps.LeftMargin - status * MinChange > 0
                && dimension.canvasProps.RightMargin - status * MinChange > 0)
            {
                // Both margins move together, so each step changes the total by 2 * MinChange and
                // keeps any difference between them. Both must stay above zero.
                dimension.canvasProps.LeftMargin -= status * MinChange;
                dimension.canvasProps.RightMargin -= status * MinChange;
            }

            if ((status = GetHorzontalLayoutStatus(dimension)) != 0)
            {
                return false;
            }

            // make sure local height is ok
            while ((status = GetVerticalLayoutStatus(dimension)) != 0) // not convergent, return
            {
                // The height loops mirror the width phases. They stop before an item height, a
                // spacing or a margin would reach zero.
                if (dimension.ItemHeight - status * MinChange <= 0)
                    break;

                dimension.ItemHeight -= status * MinChange;
            }

            while ((status = GetVerticalLayoutStatus(dimension)) != 0) // not convergent, return
            {
                if (dimension.VerticalSpacing - status * MinChange <= 0)
                    break;

                dimension.VerticalSpacing -= status * MinChange;
            }

            while ((status = GetVerticalLayoutStatus(dimension)) != 0
                && dimension.canvasProps.TopMargin - status * MinChange > 0
                && dimension.canvasProps.BottomMargin - status * MinChange > 0)
            {
                dimension.canvasProps.TopMargin -= status * MinChange;
                dimension.canvasProps.BottomMargin -= status * MinChange;
            }

            if ((status = GetVerticalLayoutStatus(dimension)) != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Used after a margin change. The margins stay as the user set them, and only item width
        /// and then spacing are stepped. False means the row cannot fit with that margin.
        /// </summary>
        private bool AutoAdjustHorizontalSpacingFromMargin(ref FaceDimensions dimension)
        {
            int status = 0;

            // make sure local width is ok
            while ((status = GetHorzontalLayoutStatus(dimension)) != 0)// not convergent, return
            {
                if (dimension.ItemWidth - status * MinChange <= 0)
                    break;

                dimension.ItemWidth -= (status * MinChange); // decrease item width
            }

            while ((status = GetHorzontalLayoutStatus(dimension)) != 0 // not convergent, return
                 && dimension.HorizontalSpacing - status * MinChange > 0)
            {
                dimension.HorizontalSpacing -= status * MinChange; // decrease item spacing
            }

            if ((status = GetHorzontalLayoutStatus(dimension)) != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Vertical counterpart: keeps the top and bottom margins and steps item height, then
        /// vertical spacing.
        /// </summary>
        private bool AutoAdjustVerticalSpacingFromMargin(ref FaceDimensions dimension)
        {
            int status = 0;

            while ((status = GetVerticalLayoutStatus(dimension)) != 0) // not convergent, return
            {
                if (dimension.ItemHeight - status * MinChange <= 0)
                    break;

                dimension.ItemHeight -= status * MinChange;
            }

            while ((status = GetVerticalLayoutStatus(dimension)) != 0 // not convergent, return
                && dimension.VerticalSpacing - status * MinChange > 0)
            {
                dimension.VerticalSpacing -= status * MinChange;
            }

            if ((status = GetVerticalLayoutStatus(dimension)) != 0)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region public lbxPrjMarginType change event handler

        /// <summary>
        /// Index 0 is borderless: the margin controls are zeroed and disabled, and the layout
        /// restarts from the baseline. This drops every edit made since the window opened,
        /// including a paper-size change. Any other index only re-enables the controls and keeps
        /// the current margins.
        /// </summary>
        private void lbxPrjMarginType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_lbxPrjMarginType.SelectedIndex == 0)
            {
                // These zero writes run OnSliderValueChanged, since _initializing is not set. The
                // layout that handler builds is replaced by the baseline clone below.
                _sliderLeftRight.Value = 0;
                _sliderLeftRight.IsEnabled = false;
                _tbxLeftRight.IsEnabled = false;
                _sliderTopBottom.Value = 0;
                _sliderTopBottom.IsEnabled = false;
                _tbxTopBottom.IsEnabled = false;

                _faceDimensions = _savedFaceDimensions.Clone();
                SetToBorderless();
                UpdateDimensionsData(false);
                ForePreview();
            }
            else
            {
                _sliderLeftRight.IsEnabled = true;
                _tbxLeftRight.IsEnabled = true;
                _sliderTopBottom.IsEnabled = true;
                _tbxTopBottom.IsEnabled = true;
            }
        }

        /// <summary>
        /// Tries the new margin on a clone. If the axis cannot fit and the old value is
        /// non-negative, the slider returns to its old value and the layout is kept; otherwise the
        /// clone becomes the layout. Example: raising the side margins from 0.25 to 0.5 with two
        /// items adds 0.5, the status is +1, and each item shrinks by about 0.25.
        /// </summary>
        private void OnSliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (_initializing || _faceDimensions == null)
            {
                return;
            }

            FaceDimensions local = _faceDimensions.Clone();
            double newValue = e.NewValue;
            if (sender == _sliderLeftRight)
            {
                local.canvasProps.LeftMargin = e.NewValue;
                local.canvasProps.RightMargin = e.NewValue;
                if (!AutoAdjustHorizontalSpacingFromMargin(ref local) && e.OldValue >= 0)
                {
                    // invalid value, fallback...
                    newValue = e.OldValue;
                }
                else
                {
                    _faceDimensions = local;
                }
            }
            else if (sender == _sliderTopBottom)
            {
                local.canvasProps.TopMargin = e.NewValue;
                local.canvasProps.BottomMargin = e.NewValue;
                if (!AutoAdjustVerticalSpacingFromMargin(ref local) && e.OldValue >= 0)
                {
                    // invalid value, fallback...
                    newValue = e.OldValue;
                }
                else
                {
                    _faceDimensions = local;
                }
            }

            // Writing the slider under _initializing causes no refit. The controls are then
            // refreshed from the accepted layout, so after a rejection the text box shows the old
            // margin again.
            _initializing = true;
            var slider = sender as Slider;
            slider.Value = newValue;
            _initializing = false;

            UpdateDimensionsData(false);
            ForePreview();
        }

        private void sliderLeftRight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            OnSliderValueChanged(sender, e);
        }

        private void sliderTopBottom_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            OnSliderValueChanged(sender, e);
        }

        /// <summary>
        /// Skips while code is writing values. Both callers here pass UnitFormat, which is never
        /// empty, so the decimal branch applies.
        /// </summary>
        private void OnTextBoxLostFocus(object sender, Slider slider, string format)
        {
            if (_initializing || slider == null || _faceDimensions == null)
            {
                return;
            }

            var tb = sender as TextBox;
            string str = tb.Text;
            bool validValue = false;
            // 必须是浮点型数字
            if (!string.IsNullOrEmpty(format))
            {
                double db = 0;
                validValue = double.TryParse(str, out db);
            }
            // 必须是正整数
            else
            {
                int tmp = 0;
                validValue = int.TryParse(str, out tmp);
                validValue = validValue && tmp > 0;
            }

            // 所有合法的输入都显示出来
            if (validValue)
            {
                // The slider coerces the value into its range. When the value actually changes, it
                // runs OnSliderValueChanged, whose refresh rewrites the text in the unit format.
                // An unchanged value leaves the typed text as it is.
                slider.Value = double.Parse(str);
            }
            // 不合法的输入原值返回
            else
            {
                _initializing = true;
                if (!string.IsNullOrEmpty(format))
                {
                    tb.Text = slider.Value.ToString(format);
                }
                else
                {
                    tb.Text = slider.Value.ToString();
                }
                _initializing = false;
            }
        }

        private void tbxLeftRight_LostFocus(object sender, RoutedEventArgs e)
        {
            OnTextBoxLostFocus(sender, _sliderLeftRight, this.UnitFormat);
        }

        private void tbxTopBottom_LostFocus(object sender, RoutedEventArgs e)
        {
            OnTextBoxLostFocus(sender, _sliderTopBottom, this.UnitFormat);

        }
        #endregion

        #endregion

        /// <summary>
        /// Setting DialogResult closes this dialog with false, but the method goes on. It sets up a
        /// fresh project preview of the active document and the advanced FaceDimensionsWindow from
        /// this window's baseline, working layout and resize flag.
        /// </summary>
        private void btnAdvanced_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            // preview
            MonetPreviewView previewView = MonetPreviewView.CreatePreview(
            MonetApplication.Me.ActiveView.Document, PreviewType.PROJECT_PREVIEW);
            Color color = Color.FromArgb(0xFF, 200, 240, 216);
            previewView.SetWorkspaceColor(color);

            FaceDimensionsWindow dimensionsWindow = new FaceDimensionsWindow();
            dimensionsWindow.Owner = this.Owner;
            dimensionsWindow.SetPreviewControl(previewView);
            dimensionsWindow.SavedFaceDimensions = _savedFaceDimensions;
            dimensionsWindow.FaceDimensions = FaceDimensions;
            dimensionsWindow.ResizeObjectToProject = ResizeObjectToProject;
            dimensionsWindow.Title = App.StrDict["strAdvancedSetup"];

            // The advanced dialog's dimensions are applied to the active document, and
            // FacesMayChanged raised, only when that dialog returns true. This window's own result
            // stays false.
            if (dimensionsWindow.ShowDialog() == true)
            {
                MonetApplication.Me.ActiveView.DimensionsController.DoEditDocDimensions(dimensionsWindow.FaceDimensions, null,
                    dimensionsWindow.ResizeObjectToProject);

                if (FacesMayChanged != null)
                {
                    FacesMayChanged();
                }
            }
        }

        /// <summary>
        /// Refits only when the chosen entry differs from the canvas by at least 0.01 in width or
        /// height, compared without swapping sides.
        /// </summary>
        private void cbxPageDimensions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DimensionSettings ds = _cbxPageDimensions.SelectedItem as DimensionSettings;
            if (ds != null)
            {
                if (Math.Abs(ds.PaperSheetWidth - _faceDimensions.canvasProps.Width) >= 0.01
                    || Math.Abs(ds.PaperSheetHeight - _faceDimensions.canvasProps.Height) >= 0.01)
                {
                    
                    // Keeps the canvas orientation: a landscape canvas takes the sheet width as
                    // its width, while a portrait or square canvas takes the sheet's sides
                    // swapped. For example, an 11 by 8.5 entry on an 8.5 by 11 canvas gives 8.5 by
                    // 11 again.
                    if (_faceDimensions.canvasProps.Width > _faceDimensions.canvasProps.Height)
                    {
                        _faceDimensions.canvasProps.Width = ds.PaperSheetWidth;
                        _faceDimensions.canvasProps.Height = ds.PaperSheetHeight;
                    }
                    else
                    {
                        _faceDimensions.canvasProps.Width = ds.PaperSheetHeight;
                        _faceDimensions.canvasProps.Height = ds.PaperSheetWidth;
                    }
                    
                    
                    // Changes the working layout in place. Whatever it returns, the controls and
                    // the preview then show the adjusted layout.
                    AutoAdjustSpacingFromWidthAndHeight(ref _faceDimensions);
                    UpdateDimensionsData(false);
                    ForePreview();
                }
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
