/*
 * Edits the gridline settings of a calendar, either the day-cell gridlines or the day-name header
 * gridlines, as chosen by the pane type given at construction. When the page loads, DoUpdate reads
 * the chosen gridline from the MonetCalendar in DataContext into a pattern list, a color dropdown
 * and two sliders. Any later change to those controls runs DoChange, which writes every control
 * value back into the gridline and passes it to the matching controller method. Change handlers
 * are detached whenever the page sets control values itself, so that filling the controls is not
 * sent back to the controller as a user edit.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MonetData.ObjectProperty.ElementProperty;
using MonetEngine.Controller;

namespace Telranix.PrintArtist.UserControls.ElementEditors.Pages
{
    /// <summary>
    /// Interaction logic for CalendarGridlinePage.xaml
    /// </summary>
    public partial class CalendarGridlinePage : UserControl
    {
        #region Pattern Enum
        /// <summary>
        /// The values double as indices into the pattern list box, so the list items must be in the
        /// order None, Both, Hori, Vert.
        /// </summary>
        private enum Pattern : int
        {
            None = 0,
            Both = 1,
            Hori = 2,
            Vert = 3,
        }
        #endregion

        #region Functions
        /// <summary>
        /// Maps the two flags to a pattern: neither gives None, horizontal only gives Hori,
        /// vertical only gives Vert, and both give Both.
        /// </summary>
        Pattern TransplateToPattern(bool showVert, bool showHori)
        {
            Pattern pattern = Pattern.None;
            if (showHori && !showVert)
            {
                pattern = Pattern.Hori;
            }
            else if (showVert && !showHori)
            {
                pattern = Pattern.Vert;
            }
            else if (showHori)      // && showVert when reach here
            {
                if (showVert)
                {
                    pattern = Pattern.Both;
                }
            }
            return pattern;
        }
        #endregion

        #region Member variables

        /// <summary>
        /// Receives the edited gridline; which method is called depends on _paneType.
        /// </summary>
        MonetEngine.Controller.CalendarController _controller;

        /// <summary>
        /// Selects which gridline set the page edits; any other pane type makes both DoUpdate and
        /// DoChange do nothing.
        /// </summary>
        Telranix.PrintArtist.Windows.CalendarPropertyWindow.CalendarPaneType _paneType;
        #endregion Member variables

        #region Constructor
        public CalendarGridlinePage(MonetEngine.Controller.CalendarController controller ,Telranix.PrintArtist.Windows.CalendarPropertyWindow.CalendarPaneType paneType)
        {
            InitializeComponent();
            _controller = controller;
            _paneType = paneType;
            // Controls are filled on Loaded rather than here because DataContext is read only
            // then.
            this.Loaded += new RoutedEventHandler(CalendarGridlinePage_Loaded);
            // Handlers are attached right away; DoUpdate detaches and reattaches them around its
            // own writes, which keeps them attached once.
            RegisterSelectionEvent();
        }
        #endregion Constructor

        #region Events
        void CalendarGridlinePage_Loaded(object sender, RoutedEventArgs e)
        {
            DoUpdate();
        }
        #endregion Events

        #region Methods
        private void DoUpdate()
        {
            // The DataContext is expected to be a MonetCalendar by the time the page loads.
            MonetData.ObjectProperty.ElementProperty.MonetCalendar calendar = (MonetData.ObjectProperty.ElementProperty.MonetCalendar)this.DataContext;
            MonetData.ObjectProperty.ElementProperty.MonetCalendar.Gridline gridline = null;
            if (this._paneType == Telranix.PrintArtist.Windows.CalendarPropertyWindow.CalendarPaneType.GridlinesDayCells)
            {
                gridline = calendar.GridlineProperties;
            }
            else if (this._paneType == Telranix.PrintArtist.Windows.CalendarPropertyWindow.CalendarPaneType.GridlinesDayNameCells)
            {
                gridline = calendar.HeaderGridlineProperties;
            }

            if (null != gridline)
            {
                // Without this, each assignment below would fire DoChange and write half-updated
                // controls back, for example the new pattern together with the old width.
                UnregisterSelectionEvent();
                Pattern pattern = TransplateToPattern(gridline.ShowVertical, gridline.ShowHorizontal);
                // The enum value is used directly as the list index.
                _listBoxPattern.SelectedIndex = (int)pattern;
                _colorDropdownList.Color = gridline.Color;
                // Transparency and Width are stored as integers and shown on the sliders as
                // doubles.
                _sliderTransp.Value = (double)gridline.Transparency;
                _sliderWidth.Value = (double)gridline.Width;
                RegisterSelectionEvent();
            }
        }

        /// <summary>
        /// Reads the gridline again from DataContext on every change, overwrites its fields from
        /// the controls, then passes it to the controller method for this pane type.
        /// </summary>
        private void DoChange()
        {
            MonetData.ObjectProperty.ElementProperty.MonetCalendar calendar = (MonetData.ObjectProperty.ElementProperty.MonetCalendar)this.DataContext;
            MonetData.ObjectProperty.ElementProperty.MonetCalendar.Gridline gridline = null;
            if (this._paneType == Telranix.PrintArtist.Windows.CalendarPropertyWindow.CalendarPaneType.GridlinesDayCells)
            {
                gridline = calendar.GridlineProperties;
            }
            else if (this._paneType == Telranix.PrintArtist.Windows.CalendarPropertyWindow.CalendarPaneType.GridlinesDayNameCells)
            {
                gridline = calendar.HeaderGridlineProperties;
            }

            if (null != gridline)
            {
                CollectUIData(gridline);
                if (this._paneType == Telranix.PrintArtist.Windows.CalendarPropertyWindow.CalendarPaneType.GridlinesDayCells)
                {
                    _controller.DoChangeGridlineProperties(gridline);
                }
                else if (this._paneType == Telranix.PrintArtist.Windows.CalendarPropertyWindow.CalendarPaneType.GridlinesDayNameCells)
                {
                    _controller.DoChangeHeaderGridlineProperties(gridline);
                }
            }
        }

        private void CollectUIData(MonetData.ObjectProperty.ElementProperty.MonetCalendar.Gridline gridline)
        {
            gridline.Color = _colorDropdownList.Color;
            // The int cast truncates slider values, so a width of 2.8 is stored as 2.
            gridline.Width = (int)_sliderWidth.Value;
            gridline.Transparency = (int)(_sliderTransp.Value);

            // Index 2 sets horizontal only, index 3 sets vertical only, index 1 sets both through
            // the override below, and index 0 or no selection (-1) sets neither.
            gridline.ShowHorizontal = _listBoxPattern.SelectedIndex == (int)Pattern.Hori;
            gridline.ShowVertical = _listBoxPattern.SelectedIndex == (int)Pattern.Vert;
            if (_listBoxPattern.SelectedIndex == (int)Pattern.Both)
            {
                gridline.ShowVertical = gridline.ShowHorizontal = true;
            }
        }

        private void RegisterSelectionEvent()
        {
            // Color edits are detected through the selection of the dropdown's inner ComboBox.
            _colorDropdownList.ComboBox.SelectionChanged += new SelectionChangedEventHandler(ComboBox_SelectionChanged);
            _sliderTransp.ValueChanged += new RoutedPropertyChangedEventHandler<double>(_sliderTransp_ValueChanged);
            _sliderWidth.ValueChanged += new RoutedPropertyChangedEventHandler<double>(_sliderWidth_ValueChanged);
            _listBoxPattern.SelectionChanged += new SelectionChangedEventHandler(_listBoxPattern_SelectionChanged);
        }

        private void UnregisterSelectionEvent()
        {
            // Removing freshly created delegates works because delegate equality compares the
            // target and the method.
            _colorDropdownList.ComboBox.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_SelectionChanged);
            _sliderTransp.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(_sliderTransp_ValueChanged);
            _sliderWidth.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(_sliderWidth_ValueChanged);
            _listBoxPattern.SelectionChanged -= new SelectionChangedEventHandler(_listBoxPattern_SelectionChanged);
        }
        #endregion Methods

        #region Events
        void _listBoxPattern_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DoChange();
        }

        void _sliderWidth_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            DoChange();
        }

        void _sliderTransp_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            DoChange();
        }

        void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DoChange();
        }
        #endregion Events

        /// <summary>
        /// Opens the custom color dialog seeded with the current color combined with the slider
        /// transparency. On OK it sets the dropdown color and derives the slider value from the new
        /// color's alpha, with handlers detached, then calls DoChange once so the controller sees
        /// one change, not one per control.
        /// </summary>
        private void OnCustomColorClicked(object sender, RoutedEventArgs e)
        {
            AlreVio.UserControls.ColorUI.CustomCalendarColorWindow win = new AlreVio.UserControls.ColorUI.CustomCalendarColorWindow();
            win.Owner = MonetFramework.MonetApplication.Me.MainWindow;
            win.Color = CalendarHelper.ComposeColor(_colorDropdownList.Color, (int)_sliderTransp.Value);
            // ShowDialog returns a nullable bool that is true only when the dialog is accepted;
            // cancelling leaves every setting unchanged.
            if (win.ShowDialog().Value)
            {
                UnregisterSelectionEvent();
                _colorDropdownList.Color = win.Color;
                _sliderTransp.Value = CalendarHelper.TransparentToPercentage(win.Color.A);
                RegisterSelectionEvent();
                DoChange();
            }
        }
    }
}
