/*
 * A calendar property page that edits one set of gridlines: those of the day cells or those of the
 * day-name header, chosen by the pane type passed in. On load, DoUpdate copies that Gridline's
 * pattern, colour, transparency and width from the MonetCalendar in DataContext into the controls,
 * with the change handlers detached so the fill does not write back. Each later control change
 * runs DoChange, which writes all control values into that same Gridline object and passes it to
 * the matching controller method.
 */
using System.Windows.Controls;
using MonetEngine.Controller;
using AlreVio.UserControls.ColorUI;
using System.Windows;

namespace Telranix.PrintArtist.UserControls.ElementEditors.Pages
{
    /// <summary>
    /// Interaction logic for CalendarGridlinePage.xaml
    /// </summary>
    public partial class CalendarGridlinePage : UserControl
    {
        private CalendarController _controller;
        /// <summary>
        /// Any pane type other than the two gridline panes leaves grid null, so the page neither
        /// loads nor applies changes.
        /// </summary>
        private Windows.CalendarPropertyWindow.CalendarPaneType _paneType;

        /// <summary>
        /// The values double as _listBoxPattern indexes, so the list items must be in the order
        /// None, Both, Hori, Vert.
        /// </summary>
        private enum Pattern
        {
            None = 0,
            Both,
            Hori,
            Vert
        }

        /// <summary>
        /// Examples: vertical true and horizontal false gives Vert, both true gives Both, and both
        /// false stays None.
        /// </summary>
        private Pattern TransplateToPattern(bool showVert, bool showHori)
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
            else if (showHori)
            {
                if (showVert)
                {
                    pattern = Pattern.Both;
                }
            }
            return pattern;
        }

        public CalendarGridlinePage(CalendarController controller,
              Windows.CalendarPropertyWindow.CalendarPaneType paneType)
        {
            InitializeComponent();
            _controller = controller;
            _paneType = paneType;

            Loaded += CalendarGridlinePage_Loaded;
            // Handlers are attached once here; DoUpdate detaches and reattaches them, which keeps
            // a single subscription of each.
            RegisterSelectionEvent();
        }

        void CalendarGridlinePage_Loaded(object sender, RoutedEventArgs e)
        {
            DoUpdate();
        }

        private void DoUpdate()
        {
            // DataContext must already be a MonetCalendar when this runs.
            MonetData.ObjectProperty.ElementProperty.MonetCalendar prop =
                    (MonetData.ObjectProperty.ElementProperty.MonetCalendar)DataContext;

            MonetData.ObjectProperty.ElementProperty.MonetCalendar.Gridline grid = null;
            if (_paneType == Windows.CalendarPropertyWindow.CalendarPaneType.GridlinesDayCells)
            {
                grid = prop.GridlineProperties;
            }
            else if (_paneType == Windows.CalendarPropertyWindow.CalendarPaneType.GridlinesDayNameCells)
            {
                grid = prop.HeaderGridlineProperties;
            }

            if (grid != null)
            {
                UnregisterSelectionEvent();
                Pattern pattern = TransplateToPattern(grid.ShowVertical, grid.ShowHorizontal);
                // The enum value is used directly as the list index, for example Hori selects
                // index 2.
                _listBoxPattern.SelectedIndex = (int)pattern;
                _colorDropdownList.Color = grid.Color;

                _sliderTransp.Value = grid.Transparency;
                _sliderWidth.Value = grid.Width;

                RegisterSelectionEvent();
            }
        }

        private void DoChange()
        {
            // DoChange edits the Gridline taken from the calendar property in place and then hands
            // that same object to the controller.
            MonetData.ObjectProperty.ElementProperty.MonetCalendar prop =
                    (MonetData.ObjectProperty.ElementProperty.MonetCalendar)DataContext;

            MonetData.ObjectProperty.ElementProperty.MonetCalendar.Gridline grid = null;
            if (_paneType == Windows.CalendarPropertyWindow.CalendarPaneType.GridlinesDayCells)
            {
                grid = prop.GridlineProperties;
            }
            else if (_paneType == Windows.CalendarPropertyWindow.CalendarPaneType.GridlinesDayNameCells)
            {
                grid = prop.HeaderGridlineProperties;
            }

            if (grid != null)
            {
                CollectUIData(grid);

                if (_paneType == Windows.CalendarPropertyWindow.CalendarPaneType.GridlinesDayCells)
                {
                    _controller.DoChangeGridlineProperties(grid);
                }
                else if (_paneType == Windows.CalendarPropertyWindow.CalendarPaneType.GridlinesDayNameCells)
                {
                    _controller.DoChangeHeaderGridlineProperties(grid);
                }
            }
        }

        private void CollectUIData(MonetData.ObjectProperty.ElementProperty.MonetCalendar.Gridline gridline)
        {
            gridline.Color = _colorDropdownList.Color;
            gridline.Width = (int)_sliderWidth.Value;
            gridline.Transparency = (int)_sliderTransp.Value;
            // Both flags are first set from the exact index, and Both then sets both to true. For
            // example, index 1 gives both true, and index 0 gives both false.
            gridline.ShowHorizontal = _listBoxPattern.SelectedIndex == (int)Pattern.Hori;
            gridline.ShowVertical = _listBoxPattern.SelectedIndex == (int)Pattern.Vert;
            if (_listBoxPattern.SelectedIndex == (int)Pattern.Both)
            {
                gridline.ShowVertical = gridline.ShowHorizontal = true;
            }
        }

        private void RegisterSelectionEvent()
        {
            _colorDropdownList.ComboBox.SelectionChanged
                        += ComboBox_SelectionChanged;
            _sliderTransp.ValueChanged += _sliderTransp_ValueChanged;
            _sliderWidth.ValueChanged += _sliderWidth_ValueChanged;
            _listBoxPattern.SelectionChanged += _listBoxPattern_SelectionChanged;
        }

        private void UnregisterSelectionEvent()
        {
            _colorDropdownList.ComboBox.SelectionChanged
                        -= ComboBox_SelectionChanged;
            _sliderTransp.ValueChanged -= _sliderTransp_ValueChanged;
            _sliderWidth.ValueChanged -= _sliderWidth_ValueChanged;
            _listBoxPattern.SelectionChanged -= _listBoxPattern_SelectionChanged;
        }

        private void _listBoxPattern_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DoChange();
        }

        private void _sliderWidth_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            DoChange();
        }

        private void _sliderTransp_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            DoChange();
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DoChange();
        }

        /// <summary>
        /// The dialog starts from the dropdown colour combined with the slider transparency, for
        /// example the chosen colour with its alpha taken from a transparency of 50.
        /// </summary>
        private void OnCustomColorClicked(object sender, RoutedEventArgs e)
        {
            CustomCalendarColorWindow win = new CustomCalendarColorWindow();
            win.Owner = MonetFramework.MonetApplication.Me.MainWindow;
            win.Color = CalendarHelper.ComposeColor(_colorDropdownList.Color,
                                                (int)_sliderTransp.Value);
            if (win.ShowDialog().Value)
            {
                // Color and transparency are set with the handlers detached, so the two
                // assignments cause one DoChange below instead of two.
                UnregisterSelectionEvent();
                _colorDropdownList.Color = win.Color;
                // The slider value is derived from the alpha channel of the colour chosen in the
                // dialog.
                _sliderTransp.Value = CalendarHelper.TransparentToPercentage(win.Color.A);
                RegisterSelectionEvent();

                DoChange();
            }
        }
    }
}
