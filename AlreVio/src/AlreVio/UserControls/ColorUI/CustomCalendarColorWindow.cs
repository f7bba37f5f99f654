using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Telranix.PrintArtist.UserControls.ElementEditors.Pages;

namespace AlreVio.UserControls.ColorUI
{
    /// <summary>
    /// Colour dialog of the calendar pages: a picker and a transparency slider. Color goes in
    /// with its alpha and comes back with the alpha the slider gives (100% transparent = alpha 0).
    /// </summary>
    public class CustomCalendarColorWindow : Window
    {
        private readonly ColorPicker _picker = new ColorPicker { Width = 220 };
        private readonly Slider _sldTransparency = new Slider { Minimum = 0, Maximum = 100, IsSnapToTickEnabled = true, TickFrequency = 1 };
        private readonly Rectangle _rectColor = new Rectangle { Height = 24, Stroke = Brushes.Gray };

        public CustomCalendarColorWindow()
        {
            Title = App.StrDict["strCustomColor"];
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            Button btnOk = new Button { Content = App.StrDict["strOK"], IsDefault = true, MinWidth = 75, Margin = new Thickness(4) };
            btnOk.Click += delegate { DialogResult = true; };
            Button btnCancel = new Button { Content = App.StrDict["strCancel"], IsCancel = true, MinWidth = 75, Margin = new Thickness(4) };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(btnOk);
            buttons.Children.Add(btnCancel);

            StackPanel root = new StackPanel { Margin = new Thickness(8) };
            root.Children.Add(_picker);
            root.Children.Add(new Label { Content = App.StrDict["strTransparency"] });
            root.Children.Add(_sldTransparency);
            root.Children.Add(_rectColor);
            root.Children.Add(buttons);
            Content = root;

            _sldTransparency.ValueChanged += delegate { UpdateSample(); };
            CommandBindings.Add(new CommandBinding(ColorPicker.ColorChangingCommand, ColorCommand_Executed));
            CommandBindings.Add(new CommandBinding(ColorPicker.ColorChangedCommand, ColorCommand_Executed));
        }

        public Color Color
        {
            get
            {
                return CalendarHelper.ComposeColor(_picker.Color, (int)_sldTransparency.Value);
            }
            set
            {
                _sldTransparency.Value = CalendarHelper.TransparentToPercentage(value.A);
                _picker.Color = CalendarHelper.ComposeColor(value, 0);
                UpdateSample();
            }
        }

        private void UpdateSample()
        {
            _rectColor.Fill = new SolidColorBrush(Color);
        }

        private void ColorCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            UpdateSample();
            e.Handled = true;
        }
    }
}
