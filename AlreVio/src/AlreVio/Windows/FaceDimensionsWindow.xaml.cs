/*
 * Edits a sheet layout of repeated items through paired sliders and text boxes, and pushes each
 * change into the preview's dimensions controller. The layout covers sheet size, margins, item
 * size, counts across and down, and spacing. The caller assigns FaceDimensions, which snapshots a
 * clone for Revert, and calls SetPreviewControl before the window loads; Window_Loaded then fills
 * the controls, pushes the preview and sets enablement and slider limits. Every slider change runs
 * through OnSliderValueChanged, which applies the value to a clone, lets an auto-adjust routine
 * shrink counts, spacing or item size (or grow the sheet) until the row or column fits, and keeps
 * the clone only on success before redrawing the controls from the model. Text boxes commit on
 * lost focus by setting their slider, so typed values take the same path, and the _initializing
 * flag is raised whenever code writes to the controls so those writes are not handled as user
 * edits.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using MonetEngine;
using MonetEngine.Controller;
using MonetData.Struct;
using MonetData.Enum;


namespace AlreVio.Windows
{
    /// <summary>
    /// Interaction logic for FaceDimensionsWindow.xaml
    /// </summary>
    public partial class FaceDimensionsWindow : Window
    {

        #region Constants
        /// <summary>
        /// Step size for every auto-adjust loop; ten times it (0.001) is the overshoot the
        /// layout-status checks tolerate before calling a row or column too long.
        /// </summary>
        private static double MinChange = 0.0001;
        #endregion

        #region Declare variables
        /// <summary>
        /// Baseline for Revert and for enabling the Revert button; the FaceDimensions setter fills
        /// it once, unless the caller sets SavedFaceDimensions first.
        /// </summary>
        private FaceDimensions _savedFaceDimensions;
        /// <summary>
        /// Working model; slider edits replace it with an adjusted clone, so after the dialog it
        /// may be a different object from the one the caller assigned.
        /// </summary>
        private FaceDimensions _faceDimensions = null;
        /// <summary>
        /// Raised while code writes slider values or text so that OnSliderValueChanged and
        /// OnTextBoxLostFocus return at once instead of treating the write as an edit; a slider's
        /// ValueChanged fires synchronously inside the assignment.
        /// </summary>
        private bool _initializing = false;

        /// <summary>
        /// Passed to the preview on every push; seeds the check box on load and follows it
        /// afterwards.
        /// </summary>
        bool _resizeObjectToProject = false;
        /// <summary>
        /// Set by SetPreviewControl; ForePreview dereferences it, so it must be set before the
        /// window loads.
        /// </summary>
        private MonetPreviewView _thePreview = null;
        #endregion


        #region Property declarations
        /// <summary>
        /// Fixed-point format for length text: four decimals for centimeters, three otherwise, so
        /// 2.5 shows as 2.5000 or 2.500. It is read on each call, so a preference change affects
        /// the next formatting.
        /// </summary>
        private string UnitFormat
        {
            get
            {
                string format = "F04";
                if (UserPreferenceController.MeasurementUnit != MeasurementUnitType.Centimeter)
                    format = "F03";

                return format;
            }
        }

        /// <summary>
        /// Store original dimesions while first time set the FaceDimensions
        /// </summary>
        public FaceDimensions SavedFaceDimensions
        {
            get { return _savedFaceDimensions; }
            set { _savedFaceDimensions = value; }
        }

        /// <summary>
        /// The setter clones only the first value assigned into the Revert snapshot, so the value
        /// must not be null while no snapshot exists; later assignments leave the snapshot alone.
        /// </summary>
        public FaceDimensions FaceDimensions
        {
            get { return _faceDimensions; }
            set
            {
                _faceDimensions = value;
                if (_savedFaceDimensions == null)
                {
                    // save the sheets before we modify the properties
                    _savedFaceDimensions = _faceDimensions.Clone();
                }
            }
        }

        public bool ResizeObjectToProject
        {
            get { return _resizeObjectToProject; }
            set { _resizeObjectToProject = value; }
        }
        #endregion
        #region Constructor
        public FaceDimensionsWindow() : base()
        {
            InitializeComponent();
        }
        #endregion

        #region Control Initial, Update and Preview methods
        /// <summary>
        /// Count and spacing controls are enabled only when the document was editable, and item
        /// size controls only for regular faces. The auto-adjust routines read these IsEnabled
        /// flags, so the flags also decide which values may change automatically.
        /// </summary>
        private void InitializeControll()
        {
            if (_faceDimensions != null)
            {
                _itemsAcrossBlock.IsEnabled = _faceDimensions.DocumentWasEditable;
                _itemsAcrossSlider.IsEnabled = _faceDimensions.DocumentWasEditable;
                _itemsDownBlock.IsEnabled = _faceDimensions.DocumentWasEditable;
                _itemsDownSlider.IsEnabled = _faceDimensions.DocumentWasEditable;
                _horizontalSpacingSlider.IsEnabled = _faceDimensions.DocumentWasEditable;
                _horizontalSpacingBlock.IsEnabled = _faceDimensions.DocumentWasEditable;
                _verticalSpacingSlider.IsEnabled = _faceDimensions.DocumentWasEditable;
                _verticalSpacingBlock.IsEnabled = _faceDimensions.DocumentWasEditable;
                
                _itemWidthLabel.IsEnabled = _faceDimensions.RegularFaces;
                _itemWidthBlock.IsEnabled = _faceDimensions.RegularFaces;
                _itemWidthSlider.IsEnabled = _faceDimensions.RegularFaces;
                _itemHeightLabel.IsEnabled = _faceDimensions.RegularFaces;
                _itemHeightBlock.IsEnabled = _faceDimensions.RegularFaces;
                _itemHeightSlider.IsEnabled = _faceDimensions.RegularFaces;
            }
            // All ten length sliders share this one cap; the count sliders keep the limits they
            // already have.
            double dMaxSize = 0;
            DimensionsController.GetMaximumDimension(ref dMaxSize);
            _sheetWidthSlider.Maximum = dMaxSize;
            _sheetHeightSlider.Maximum = dMaxSize;
            _itemWidthSlider.Maximum = dMaxSize;
            _itemHeightSlider.Maximum = dMaxSize;
            _leftSlider.Maximum = dMaxSize;
            _rightSlider.Maximum = dMaxSize;
            _topSlider.Maximum = dMaxSize;
            _bottomSlider.Maximum = dMaxSize;
            _horizontalSpacingSlider.Maximum = dMaxSize;
            _verticalSpacingSlider.Maximum = dMaxSize;

            // Assigning true here raises the Checked event, which copies the sliders into the
            // model and pushes the preview once more.
            _chkResizeObjects.IsChecked = ResizeObjectToProject;
        }

        /// <summary>
        /// Must be called before the window loads; the view becomes the preview content and the
        /// target of every ForePreview push.
        /// </summary>
        public void SetPreviewControl(MonetPreviewView view)
        {
            _thePreview = view;
            _previewHolder.Content = view;
        }

        /// <summary>
        /// Enables Revert only while SameTo reports that the model differs from the snapshot, then
        /// hands the model and the resize flag to the preview's dimensions controller. It runs
        /// after every kept or rejected change, so the preview follows what the controls show.
        /// </summary>
        private void ForePreview()
        {
            if (_revertBtn != null)
            {
                _revertBtn.IsEnabled = !_faceDimensions.SameTo(_savedFaceDimensions);
            }

            if (_faceDimensions != null)
            {
                _thePreview.DimensionsController.SetFaceDimensions(_faceDimensions, _resizeObjectToProject, true);
            }
        }

        /// <summary>
        /// Fills the controls from the model, pushes the preview, then sets enablement, slider
        /// maxima and the check box; each group header gets the unit label appended in parentheses
        /// once per load.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateDimensionsData(false);
            ForePreview();
            InitializeControll();
            sizeGroupBox.Header = sizeGroupBox.Header + "(" + UserPreferenceController.MeasurementLabel + ")";
            MarginsGroupBox.Header = MarginsGroupBox.Header + "(" + UserPreferenceController.MeasurementLabel + ")";
        }

        /// <summary>
        /// Works in two directions: true copies every slider into the model, truncating the count
        /// sliders to int; false writes the model into every slider and text box under
        /// _initializing so the writes are not handled as edits. Returns at once when there is no
        /// model.
        /// </summary>
        private void UpdateDimensionsData(bool bSaveAndValidate)
        {
            if (_faceDimensions == null)
            {
                return;
            }

            if (bSaveAndValidate)
            {
                _faceDimensions.canvasProps.Width = _sheetWidthSlider.Value;
                _faceDimensions.canvasProps.Height = _sheetHeightSlider.Value;
                _faceDimensions.ItemWidth = _itemWidthSlider.Value;
                _faceDimensions.ItemHeight = _itemHeightSlider.Value;
                // Truncation: a count slider at 3.9 stores 3.
                _faceDimensions.ItemsAcross = (int)_itemsAcrossSlider.Value;
                _faceDimensions.ItemsDown = (int)_itemsDownSlider.Value;
                _faceDimensions.HorizontalSpacing = _horizontalSpacingSlider.Value;
                _faceDimensions.VerticalSpacing =  _verticalSpacingSlider.Value;
                _faceDimensions.canvasProps.LeftMargin = _leftSlider.Value;
                _faceDimensions.canvasProps.RightMargin = _rightSlider.Value;
                _faceDimensions.canvasProps.TopMargin = _topSlider.Value;
                _faceDimensions.canvasProps.BottomMargin = _bottomSlider.Value;
            }
            else
            {
                _initializing = true;

                _sheetWidthSlider.Value = _faceDimensions.canvasProps.Width;
                _sheetWidthBlock.Text = _faceDimensions.canvasProps.Width.ToString(UnitFormat);

                _sheetHeightSlider.Value =  _faceDimensions.canvasProps.Height;
                _sheetHeightBlock.Text = _faceDimensions.canvasProps.Height.ToString(UnitFormat);

                _itemWidthSlider.Value =  _faceDimensions.ItemWidth;
                _itemWidthBlock.Text = _faceDimensions.ItemWidth.ToString(UnitFormat);
                    
                _itemHeightSlider.Value = _faceDimensions.ItemHeight;
                _itemHeightBlock.Text = _faceDimensions.ItemHeight.ToString(UnitFormat);
                
                _leftSlider.Value = _faceDimensions.canvasProps.LeftMargin;
                _leftBlock.Text = _faceDimensions.canvasProps.LeftMargin.ToString(UnitFormat);

                _rightSlider.Value = _faceDimensions.canvasProps.RightMargin;
                _rightBlock.Text = _faceDimensions.canvasProps.RightMargin.ToString(UnitFormat);
                
                _topSlider.Value = _faceDimensions.canvasProps.TopMargin;
                _topBlock.Text = _faceDimensions.canvasProps.TopMargin.ToString(UnitFormat);
                
                _bottomSlider.Value = _faceDimensions.canvasProps.BottomMargin;
                _bottomBlock.Text = _faceDimensions.canvasProps.BottomMargin.ToString(UnitFormat);

                _horizontalSpacingSlider.Value = _faceDimensions.HorizontalSpacing;
                _horizontalSpacingBlock.Text = _faceDimensions.HorizontalSpacing.ToString(UnitFormat);
                // Negative spacing is shown as 0.0 in the text, while the slider is still given
                // the stored value.
                if (_faceDimensions.HorizontalSpacing < 0)
                {
                    _horizontalSpacingBlock.Text = "0.0";
                }
                
                _verticalSpacingSlider.Value = _faceDimensions.VerticalSpacing;
                _verticalSpacingBlock.Text = _faceDimensions.VerticalSpacing.ToString(UnitFormat);
                if (_faceDimensions.VerticalSpacing < 0)
                {
                    _verticalSpacingBlock.Text = "0.0";
                }
                    
                
                // Counts are shown as plain integers, without the unit format.
                _itemsAcrossSlider.Value = _faceDimensions.ItemsAcross;
                _itemsAcrossBlock.Text = _faceDimensions.ItemsAcross.ToString();

                _itemsDownSlider.Value = _faceDimensions.ItemsDown;
                _itemsDownBlock.Text = _faceDimensions.ItemsDown.ToString();

                _initializing = false;
            }
        }
        #endregion

        #region User Command event handlers
        /// <summary>
        /// Copies the sliders into the model before pushing, so the preview gets the new resize
        /// flag together with the values on screen.
        /// </summary>
        private void ResizeObjectToProject_Checked(object sender, RoutedEventArgs e)
        {
            _resizeObjectToProject = true;
            UpdateDimensionsData(true);
            ForePreview();
        }

        /// <summary>
        /// Same sequence as the Checked handler, with the flag cleared.
        /// </summary>
        private void ResizeObjectToProject_Unchecked(object sender, RoutedEventArgs e)
        {
            _resizeObjectToProject = false;
            UpdateDimensionsData(true);
            ForePreview();
        }
        #endregion

        #region Model validating
        /// <summary>
        /// Returns 1 when the row needs more than the sheet width by over 0.001, otherwise 0; the
        /// needed length is both margins plus ItemsAcross item widths plus ItemsAcross - 1 gaps.
        /// Example: margins 0.5 each, width 2, 4 across and spacing 0.25 need 1 + 8 + 0.75 = 9.75,
        /// so a 9 wide sheet (overshoot 0.75) gives 1 and a 9.7495 wide sheet (overshoot 0.0005)
        /// gives 0. Because only 0 or 1 comes back, callers step by exactly one item or one
        /// MinChange.
        /// </summary>
        private int GetHorzontalLayoutStatus(FaceDimensions dimension)
        {
            double dDistance = dimension.canvasProps.LeftMargin + dimension.canvasProps.RightMargin;
            dDistance += dimension.ItemWidth * dimension.ItemsAcross;
            dDistance += (dimension.ItemsAcross - 1) * dimension.HorizontalSpacing;

            double dOverSize = dDistance - dimension.canvasProps.Width;

            if (dOverSize < -10 * MinChange)
            {
                return 0;//regularState;
            }
            else if (dOverSize > 10 * MinChange)
            {
                return 1;//overState;
            }
            else
            {
                return 0;//regularState;
            }
        }

        /// <summary>
        /// Vertical counterpart: top and bottom margins, ItemsDown item heights and ItemsDown - 1
        /// vertical gaps against the sheet height, with the same 0.001 tolerance and 0/1 result.
        /// </summary>
        private int GetVerticalLayoutStatus(FaceDimensions dimension)
        {
            double dDistance = dimension.canvasProps.TopMargin + dimension.canvasProps.BottomMargin;
            dDistance += dimension.ItemHeight * dimension.ItemsDown;
            dDistance += (dimension.ItemsDown - 1) * dimension.VerticalSpacing;

            double dOverSize = dDistance - dimension.canvasProps.Height;

            if (dOverSize < -10 * MinChange)
            {
                return 0;//regularState;
            }
            else if (dOverSize > 10 * MinChange)
            {
                return 1;//overState;
            }
            else
            {
                return 0;//regularState;
            }
        }

        /// <summary>
        /// After the sheet width changes, drops items across one at a time while the row is too
        /// long, never below one, then trims horizontal spacing in 0.0001 steps while it stays
        /// positive; each stage runs only if its slider is enabled. Returns whether the row fits
        /// afterwards. Example: 9.75 needed on a new 9 wide sheet with 4 across drops to 3 across,
        /// needing 1 + 6 + 0.5 = 7.5, so spacing is left alone.
        /// </summary>
        private bool AutoAdjustSpacingFromWidth(ref FaceDimensions dimension)
        {
            int nState = 0;

            // auto adjust items across firstly, then auto adjust spacing
            if (_itemsAcrossSlider.IsEnabled)
            {
                while ((nState = GetHorzontalLayoutStatus(dimension)) != 0 &&
                       (dimension.ItemsAcross - nState) > 0)
                {
                    dimension.ItemsAcross -= nState;
                }
            }

            // Each step re-measures the whole row and shortens it by only (ItemsAcross - 1) ×
            // 0.0001, so a large overshoot takes many passes; with one item across the gaps count
            // for nothing and the loop runs until spacing is 0.0001 or less.
            if (_horizontalSpacingSlider.IsEnabled)
            {
                while ((nState = GetHorzontalLayoutStatus(dimension)) != 0 &&
                        (dimension.HorizontalSpacing - nState * MinChange) > 0)
                {
                    dimension.HorizontalSpacing -= nState * MinChange;
                }
            }

            if ((nState = GetHorzontalLayoutStatus(dimension)) != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Vertical counterpart run after the sheet height changes: fewer items down first, never
        /// below one, then smaller vertical spacing, each only while its slider is enabled; returns
        /// whether the column fits.
        /// </summary>
        private bool AutoAdjustSpacingFromHeight(ref FaceDimensions dimension)
        {
            int nState = 0;
            if (_itemsDownSlider.IsEnabled)
            {
                while ((nState = GetVerticalLayoutStatus(dimension)) != 0 &&
                       (dimension.ItemsDown - nState) > 0)
                {
                    dimension.ItemsDown -= nState;
                }
            }

            if (_verticalSpacingSlider.IsEnabled)
            {
                while ((nState = GetVerticalLayoutStatus(dimension)) != 0 &&
                        (dimension.VerticalSpacing - nState * MinChange) > 0)
                {
                    dimension.VerticalSpacing -= nState * MinChange;
                }
            }

            if ((nState = GetVerticalLayoutStatus(dimension)) != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// After a left or right margin changes, shrinks the item width in 0.0001 steps while it
        /// stays positive, whatever the state of its controls; spacing is trimmed only if the width
        /// could not shrink far enough, and the item count is never changed. Example: with 4
        /// across, raising a margin by 0.5 on a row that fitted exactly narrows each item by about
        /// (0.5 - 0.001) / 4, roughly 0.125.
        /// </summary>
        private bool AutoAdjustHorizontalSpacingFromMargin(ref FaceDimensions dimension)
        {
            int nState = 0;

            while ((nState = GetHorzontalLayoutStatus(dimension)) != 0 &&
                    (dimension.ItemWidth - nState*MinChange) > 0)
            {
                dimension.ItemWidth -= nState * MinChange;
            }

            if (_horizontalSpacingSlider.IsEnabled)
            {
                while ((nState = GetHorzontalLayoutStatus(dimension)) != 0 &&
                        (dimension.HorizontalSpacing - nState * MinChange) > 0)
                {
                    dimension.HorizontalSpacing -= nState * MinChange;
                }
            }

            bool bSuccessed = (nState = GetHorzontalLayoutStatus(dimension)) == 0;
            return bSuccessed;
        }

        /// <summary>
        /// Vertical counterpart after a top or bottom margin changes: shrinks the item height
        /// first, whatever its controls' state, then vertical spacing if enabled, and never changes
        /// ItemsDown.
        /// </summary>
        private bool AutoAdjustVerticalSpacingFromMargin(ref FaceDimensions dimension)
        {
            int nState = 0;

            while ((nState = GetVerticalLayoutStatus(dimension)) != 0 &&
                   ((dimension.ItemHeight - nState * MinChange) > 0))
            {
                dimension.ItemHeight -= nState * MinChange;
            }


            if (_verticalSpacingSlider.IsEnabled)
            {
                while ((nState = GetVerticalLayoutStatus(dimension)) != 0 &&
                        (dimension.VerticalSpacing - nState * MinChange) > 0)
                {
                    dimension.VerticalSpacing -= nState * MinChange;
                }
            }

            bool bSuccessed = (nState = GetVerticalLayoutStatus(dimension)) == 0;
            return bSuccessed;
        }

        /// <summary>
        /// when item width or height is changed by user,
        /// check if the sheet is big enough to have all items,
        /// if not, check if there is something we can do, 
        /// Adjust the _itemsAcrossSlider.Value first, then the horizontal spacing,
        /// then make the sheet wider.
        /// </summary>
        private bool AutoAdjustHorizontalSpacingFromItemWidth(ref FaceDimensions dimension)
        {
            int nState = 0;

            // The count stage runs only while the count slider is enabled and stops at one item.
            if (_itemsAcrossSlider.IsEnabled)
            {
                while ((nState = GetHorzontalLayoutStatus(dimension)) != 0 &&
                       (dimension.ItemsAcross - nState) > 0)
                {
                    dimension.ItemsAcross -= nState;
                }
            }

            if (_horizontalSpacingSlider.IsEnabled)
            {
                while ((nState = GetHorzontalLayoutStatus(dimension)) != 0 &&
                        (dimension.HorizontalSpacing - nState * MinChange) > 0)
                {
                    dimension.HorizontalSpacing -= nState * MinChange;
                }
            }
            // Each pass widens the sheet by 0.0001 and so lowers the overshoot, so the loop ends
            // once the row fits; this routine can therefore fail only when the sheet width is
            // already 0.0001 or less.
            while ((nState = GetHorzontalLayoutStatus(dimension)) != 0 &&
                    (dimension.canvasProps.Width - nState * MinChange) > 0)
            {
                dimension.canvasProps.Width += nState * MinChange;
            }

            bool bSuccessed = (nState = GetHorzontalLayoutStatus(dimension)) == 0;
            return bSuccessed;
        }

        /// <summary>
        /// when item width or height is changed by user,
        /// check if the sheet is big enough to have all items,
        /// if not, check if there is something we can do, 
        /// Adjust the _itemsDownSlider.Value first, then the vertical spacing,
        /// then make the sheet taller.
        /// </summary>
        private bool AutoAdjustVerticalSpacingFromItemHeight(ref FaceDimensions dimension)
        {
            int nState = 0;

            if (_itemsDownSlider.IsEnabled)
            {
                // The count stage runs only while the count slider is enabled and stops at one
                // item.
                while ((nState = GetVerticalLayoutStatus(dimension)) != 0 &&
                        (dimension.ItemsDown - nState) > 0)
                {
                    dimension.ItemsDown -= nState;
                }
            }

            if (_verticalSpacingSlider.IsEnabled)
            {
                while ((nState = GetVerticalLayoutStatus(dimension)) != 0 &&
                        (dimension.VerticalSpacing - nState * MinChange) > 0)
                {
                    dimension.VerticalSpacing -= nState * MinChange;
                }
            }

            // As in the width case, the sheet grows in 0.0001 steps until the column fits, so
            // failure needs a sheet height of 0.0001 or less.
            while ((nState = GetVerticalLayoutStatus(dimension)) != 0 &&
                    (dimension.canvasProps.Height - nState * MinChange) > 0)
            {
                dimension.canvasProps.Height += nState * MinChange;
            }


            bool bSuccessed = (nState = GetVerticalLayoutStatus(dimension)) == 0;
            return bSuccessed;
        }


        /// <summary>
        /// Reads the sliders rather than the model, because the sender's slider already holds the
        /// new value when ValueChanged fires. Sheet and item sizes must be at least 0.0001, and the
        /// row and column must fit with no tolerance. Example: margins 1 in total, width 2, 3
        /// across and spacing 0.5 need 1 + 6 + 1 = 8, so an 8 wide sheet passes and a 7.9999 wide
        /// one fails.
        /// </summary>
        private bool IsValidValues()
        {
            bool bValid = true;

            if (_sheetWidthSlider.Value < 0.0001 || _sheetHeightSlider.Value < 0.0001)
            {
                bValid = false;
            }
            else if (_itemWidthSlider.Value < 0.0001 || _itemHeightSlider.Value < 0.0001)
            {
                bValid = false;
            }
            else
            {
                double dDistance = _leftSlider.Value + _rightSlider.Value;
                dDistance += _itemWidthSlider.Value * _itemsAcrossSlider.Value;
                dDistance += (_itemsAcrossSlider.Value - 1) * _horizontalSpacingSlider.Value;

                if (dDistance > _sheetWidthSlider.Value)
                {
                    bValid = false;
                }
                else
                {
                    dDistance = _topSlider.Value + _bottomSlider.Value;
                    dDistance += (_itemHeightSlider.Value * _itemsDownSlider.Value);
                    dDistance += (_itemsDownSlider.Value - 1) * _verticalSpacingSlider.Value;

                    if (dDistance > _sheetHeightSlider.Value)
                    {
                        bValid = false;
                    }
                }
            }

            return bValid;
        }
        #endregion

        #region Handle Events occurs in each slider
        /// <summary>
        /// Shared handler for all twelve sliders, which it tells apart by reference. For sheet,
        /// margin and item size sliders it applies the new value to a clone and runs the matching
        /// auto-adjust routine; the clone replaces the model only if the layout then fits or the
        /// old value was negative. A rejected change leaves the model as it was, and the closing
        /// UpdateDimensionsData(false) writes it back, so the slider returns to the model's value.
        /// </summary>
        private void OnSliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (_initializing || _faceDimensions == null)
            {
                return;
            }

            // Working on a clone keeps the model untouched when an adjustment fails partway.
            FaceDimensions dimension = _faceDimensions.Clone();

            double newValue = e.NewValue;

            if (sender == _sheetWidthSlider)
            {
                dimension.canvasProps.Width = e.NewValue;
                if (!AutoAdjustSpacingFromWidth(ref dimension) && e.OldValue >= 0)
                {
                    newValue = e.OldValue;
                }
                else
                {
                    _faceDimensions = dimension;
                }
            }
            else if (sender == _sheetHeightSlider)
            {
                dimension.canvasProps.Height = e.NewValue;
                if (!AutoAdjustSpacingFromHeight(ref dimension) && e.OldValue >= 0)
                {
                    newValue = e.OldValue;
                }
                else
                {
                    _faceDimensions = dimension;
                }
            }
            else if (sender == _leftSlider || sender == _rightSlider)
            {
                if (sender == _leftSlider)
                {
                    dimension.canvasProps.LeftMargin = e.NewValue;
                }
                else
                {
                    dimension.canvasProps.RightMargin = e.NewValue;
                }
                if (!AutoAdjustHorizontalSpacingFromMargin(ref dimension) && e.OldValue >= 0)
                {
                    newValue = e.OldValue;
                }
                else
                {
                    _faceDimensions = dimension;
                }
            }
            else if (sender == _topSlider || sender == _bottomSlider)
            {
                if (sender == _topSlider)
                {
                    dimension.canvasProps.TopMargin = e.NewValue;
                }
                else
                {
                    dimension.canvasProps.BottomMargin = e.NewValue;
                }
                if (!AutoAdjustVerticalSpacingFromMargin(ref dimension) && e.OldValue >= 0)
                {
                    newValue = e.OldValue;
                }
                else
                {
                    _faceDimensions = dimension;
                }
            }
            else if (sender == _itemWidthSlider)
            {
                    dimension.ItemWidth = e.NewValue;
                    if (!AutoAdjustHorizontalSpacingFromItemWidth(ref dimension) && e.OldValue >= 0)
                    {
                        newValue = e.OldValue;
                    }
                    else
                    {
                        _faceDimensions = dimension;
                    }
            }
            else if (sender == _itemHeightSlider)
            {
                dimension.ItemHeight = e.NewValue;
                if (!AutoAdjustVerticalSpacingFromItemHeight(ref dimension) && e.OldValue >= 0)
                {
                    newValue = e.OldValue;
                }
                else
                {
                    _faceDimensions = dimension;
                }
            }
            else
            {///for Accross and Down, and spacing
                // Counts and spacing have no auto-adjust: the layout is checked from the sliders,
                // and if it does not fit, the slider is put back to its old value under
                // _initializing so that this write does not re-enter the handler.
                if (!IsValidValues() && e.OldValue >= 0)
                {
                    newValue = e.OldValue;
                }

                _initializing = true;
                Slider slider = sender as Slider;
                slider.Value = newValue;
                _initializing = false;
                // Copies every slider, including one just restored, into the model, so the model
                // follows the sliders whether the change was kept or not.
                UpdateDimensionsData(true);
            }

            // Redraws every control from the model, which shows any counts, spacing, item sizes or
            // sheet size changed by auto-adjust and reformats the text, then pushes the preview.
            UpdateDimensionsData(false);
            ForePreview();
        }
        #endregion

        #region Hanle Events Occurs in each slider
        /// <summary>
        /// Each of the twelve slider handlers here forwards unchanged; the shared handler
        /// identifies the slider by the sender, so each must be wired to its own slider.
        /// </summary>
        private void OnSheetWidthChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            OnSliderValueChanged(sender, e);
        }

        private void OnSheetHeightChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            OnSliderValueChanged(sender, e);
        }

        private void OnItemWidthChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            OnSliderValueChanged(sender, e);
        }

        private void OnItemHeightChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            OnSliderValueChanged(sender, e);
        }

        private void OnItemsAcrossChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            OnSliderValueChanged(sender, e);
        }

        private void OnItemsDownChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            OnSliderValueChanged(sender, e);
        }

        private void OnHorizontalSpacingChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            OnSliderValueChanged(sender, e);
        }

        private void OnVerticalSpacingChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            OnSliderValueChanged(sender, e);
        }

        private void OnLeftChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            OnSliderValueChanged(sender, e);
        }

        private void OnRightChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            OnSliderValueChanged(sender, e);
        }

        private void OnTopChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            OnSliderValueChanged(sender, e);
        }

        private void OnBottomChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            OnSliderValueChanged(sender, e);
        }
        #endregion

        #region Handle Event occurs in TextBox
        /// <summary>
        /// Commits typed text by assigning it to the slider, which raises ValueChanged and so runs
        /// the same checks as dragging; an empty format marks a count field. Counts must parse as
        /// an int above zero, so 3.5 or 0 is rejected; lengths must parse as a double, and sheet
        /// width and height must also exceed 0.0001. Other lengths are not range-checked here, so
        /// the slider's own minimum and maximum coerce them. Rejected text is replaced by the
        /// slider's current value, formatted the same way.
        /// </summary>
        private void OnTextBoxLostFocus(object sender, Slider slider, string format)
        {
            if (_initializing || slider == null || _faceDimensions == null)
            {
                return;
            }

            TextBox textbox = sender as TextBox;
            string value = textbox.Text;
            bool bNumric = false;
            if (!string.IsNullOrEmpty(format))
            {
                double d = 0;
                bNumric = double.TryParse(value, out d);
                if (slider == _sheetHeightSlider || slider == _sheetWidthSlider)
                {
                    bNumric = bNumric && d > 0.0001;
                }
            }
            else
            {
                int d = 0;
                bNumric = int.TryParse(value, out d);
                bNumric = bNumric && d > 0;
            }
            // value is numric
            if (bNumric)
            {
                // The text has just passed TryParse with the same culture, so Parse accepts it;
                // integer text parses as a double too.
                slider.Value = double.Parse(value);
            }
            else
            {
                // The text is rewritten under _initializing, like every other write to the
                // controls from code.
                _initializing = true;

                if (!string.IsNullOrEmpty(format))
                {
                    textbox.Text = slider.Value.ToString(format);
                }
                else
                {
                    textbox.Text = slider.Value.ToString();
                }

                _initializing = false;
            }
        }

        /// <summary>
        /// Length fields pass the current UnitFormat; the two count fields pass an empty format to
        /// select integer parsing.
        /// </summary>
        private void SheetWidthBlock_LostFocus(object sender, RoutedEventArgs e)
        {
            OnTextBoxLostFocus(sender, _sheetWidthSlider, UnitFormat);
        }

        private void SheetHeightBlock_LostFocus(object sender, RoutedEventArgs e)
        {
            OnTextBoxLostFocus(sender, _sheetHeightSlider, UnitFormat);
        }

        private void ItemWidthBlock_LostFocus(object sender, RoutedEventArgs e)
        {
            OnTextBoxLostFocus(sender, _itemWidthSlider, UnitFormat);
        }

        private void ItemHeightBlock_LostFocus(object sender, RoutedEventArgs e)
        {
            OnTextBoxLostFocus(sender, _itemHeightSlider, UnitFormat);
        }

        private void ItemsAcrossBlock_LostFocus(object sender, RoutedEventArgs e)
        {
            OnTextBoxLostFocus(sender, _itemsAcrossSlider, "");
        }

        private void ItemsDownBlock_LostFocus(object sender, RoutedEventArgs e)
        {
            OnTextBoxLostFocus(sender, _itemsDownSlider, "");
        }

        private void HorizontalSpacingBlock_LostFocus(object sender, RoutedEventArgs e)
        {
            OnTextBoxLostFocus(sender, _horizontalSpacingSlider, UnitFormat);
        }

        private void VerticalSpacingBlock_LostFocus(object sender, RoutedEventArgs e)
        {
            OnTextBoxLostFocus(sender, _verticalSpacingSlider, UnitFormat);
        }

        private void LeftBlock_LostFocus(object sender, RoutedEventArgs e)
        {
            OnTextBoxLostFocus(sender, _leftSlider, UnitFormat);
        }

        private void RightBlock_LostFocus(object sender, RoutedEventArgs e)
        {
            OnTextBoxLostFocus(sender, _rightSlider, UnitFormat);
        }

        private void TopBlock_LostFocus(object sender, RoutedEventArgs e)
        {
            OnTextBoxLostFocus(sender, _topSlider, UnitFormat);
        }

        private void BottomBlock_LostFocus(object sender, RoutedEventArgs e)
        {
            OnTextBoxLostFocus(sender, _bottomSlider, UnitFormat);
        }
        #endregion

        #region Handle Event occurs in Button
        /// <summary>
        /// Copies the sliders into the model before closing with a true result; the caller reads
        /// the edited layout from FaceDimensions, which may now be a clone rather than the object
        /// it assigned.
        /// </summary>
        private void OnOK(object sender, RoutedEventArgs e)
        {
            UpdateDimensionsData(true);
            DialogResult = true;
        }

        /// <summary>
        /// Restores a fresh clone of the snapshot so later edits cannot alter the snapshot itself,
        /// redraws the controls, and lets ForePreview check the Revert button against the snapshot
        /// again.
        /// </summary>
        private void OnRevert(object sender, RoutedEventArgs e)
        {
            _faceDimensions = _savedFaceDimensions.Clone();
            UpdateDimensionsData(false);
            ForePreview();
        }

        /// <summary>
        /// Passes this window and the face-dimensions help topic, cast to int, to the context-help
        /// helper.
        /// </summary>
        private void OnHelp(object sender, RoutedEventArgs e)
        {
            Win32Helpers.ShowContextHelp(this, (int)MainController.HelpTopic.FACEDIMENSIONS);
        }
        #endregion
    }
}
