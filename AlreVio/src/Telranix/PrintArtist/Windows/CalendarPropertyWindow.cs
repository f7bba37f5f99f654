using System.Windows;
using System.Windows.Controls;
using AlreVio;
using MonetData.ObjectProperty.ElementProperty;
using MonetEngine.Controller;
using Telranix.PrintArtist.UserControls.ElementEditors.Pages;

namespace Telranix.PrintArtist.Windows
{
    /// <summary>
    /// Calendar style dialog: the gridlines of the day cells and of the day-name cells, one page
    /// each. The pages hand each change to the calendar controller at once; Cancel hands the
    /// gridlines the calendar had when the dialog opened back to it.
    /// </summary>
    public class CalendarPropertyWindow : Window
    {
        /// <summary>
        /// The parts of the calendar a page of this dialog edits.
        /// </summary>
        public enum CalendarPaneType
        {
            GridlinesDayCells,
            GridlinesDayNameCells
        }

        private readonly CalendarController _controller;
        private readonly MonetCalendar.Gridline _originalGridline;
        private readonly MonetCalendar.Gridline _originalHeaderGridline;

        public CalendarPropertyWindow(CalendarController controller, MonetCalendar calendar)
        {
            _controller = controller;
            _originalGridline = CopyGridline(calendar.GridlineProperties);
            _originalHeaderGridline = CopyGridline(calendar.HeaderGridlineProperties);

            Title = App.StrDict["strCalendarStyle"];
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            DataContext = calendar;

            TabControl tabs = new TabControl { MinWidth = 360 };
            tabs.Items.Add(new TabItem { Header = App.StrDict["strGridlinesDayCells"], Content = new CalendarGridlinePage(controller, CalendarPaneType.GridlinesDayCells) });
            tabs.Items.Add(new TabItem { Header = App.StrDict["strGridlinesDayNameCells"], Content = new CalendarGridlinePage(controller, CalendarPaneType.GridlinesDayNameCells) });

            Button btnOk = new Button { Content = App.StrDict["strOK"], IsDefault = true, MinWidth = 75, Margin = new Thickness(0, 8, 8, 0) };
            btnOk.Click += delegate { DialogResult = true; };
            Button btnCancel = new Button { Content = App.StrDict["strCancel"], IsCancel = true, MinWidth = 75, Margin = new Thickness(0, 8, 0, 0) };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(btnOk);
            buttons.Children.Add(btnCancel);

            StackPanel root = new StackPanel { Margin = new Thickness(12) };
            root.Children.Add(tabs);
            root.Children.Add(buttons);
            Content = root;

            Closed += CalendarPropertyWindow_Closed;
        }

        void CalendarPropertyWindow_Closed(object sender, System.EventArgs e)
        {
            if (DialogResult != true)
            {
                if (_originalGridline != null)
                {
                    _controller.DoChangeGridlineProperties(_originalGridline);
                }
                if (_originalHeaderGridline != null)
                {
                    _controller.DoChangeHeaderGridlineProperties(_originalHeaderGridline);
                }
            }
        }

        private static MonetCalendar.Gridline CopyGridline(MonetCalendar.Gridline gridline)
        {
            if (gridline == null)
            {
                return null;
            }
            MonetCalendar.Gridline copy = new MonetCalendar.Gridline();
            copy.ShowHorizontal = gridline.ShowHorizontal;
            copy.ShowVertical = gridline.ShowVertical;
            copy.Color = gridline.Color;
            copy.Width = gridline.Width;
            copy.Transparency = gridline.Transparency;
            return copy;
        }
    }
}
