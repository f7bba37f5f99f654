using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using FlexColorCore;

namespace AlreVio.UserControls.ColorUI
{
    /// <summary>
    /// Hue / saturation / lightness picker of the colour dialogs. Dragging a slider raises
    /// ColorChangingCommand; releasing it, or setting Color, raises ColorChangedCommand. Both
    /// commands carry the colour as parameter and are routed from this control to the window's
    /// bindings.
    /// </summary>
    public class ColorPicker : UserControl
    {
        public static readonly RoutedCommand ColorChangingCommand = new RoutedCommand("ColorChangingCommand", typeof(ColorPicker));
        public static readonly RoutedCommand ColorChangedCommand = new RoutedCommand("ColorChangedCommand", typeof(ColorPicker));

        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color", typeof(Color), typeof(ColorPicker),
                                        new FrameworkPropertyMetadata(Colors.Black, OnColorPropertyChanged));

        private readonly Slider _sldHue = new Slider { Minimum = 0, Maximum = 1 };
        private readonly Slider _sldSaturation = new Slider { Minimum = 0, Maximum = 1 };
        private readonly Slider _sldLightness = new Slider { Minimum = 0, Maximum = 1 };
        private readonly Rectangle _rectColor = new Rectangle { Height = 24, Margin = new Thickness(0, 4, 0, 4) };

        /// <summary>
        /// Set while the sliders follow Color, or while a slider move sets Color, so neither side
        /// echoes the other.
        /// </summary>
        private bool _updating = false;

        public ColorPicker()
        {
            StackPanel panel = new StackPanel();
            panel.Children.Add(_rectColor);
            panel.Children.Add(_sldHue);
            panel.Children.Add(_sldSaturation);
            panel.Children.Add(_sldLightness);
            Content = panel;

            foreach (Slider slider in new Slider[] { _sldHue, _sldSaturation, _sldLightness })
            {
                slider.ValueChanged += Slider_ValueChanged;
                slider.AddHandler(Thumb.DragCompletedEvent, new DragCompletedEventHandler(Slider_DragCompleted));
            }

            UpdateSliders(Color);
        }

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        private static void OnColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ColorPicker picker = (ColorPicker)d;
            if (!picker._updating)
            {
                picker.UpdateSliders((Color)e.NewValue);
                picker.RaiseColorCommand(ColorChangedCommand);
            }
        }

        private void UpdateSliders(Color clr)
        {
            double a, r, g, b, h, s, l;
            ColorSpaceConverter.NormalizeColor(clr, out a, out r, out g, out b);
            ColorSpaceConverter.RGB2HSL(r, g, b, out h, out s, out l);

            _updating = true;
            _sldHue.Value = h;
            _sldSaturation.Value = s;
            _sldLightness.Value = l;
            _updating = false;

            _rectColor.Fill = new SolidColorBrush(clr);
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (_updating)
            {
                return;
            }

            double r, g, b;
            ColorSpaceConverter.HSL2RGB(_sldHue.Value, _sldSaturation.Value, _sldLightness.Value, out r, out g, out b);
            Color clr;
            // The alpha of the colour set by the caller is kept.
            ColorSpaceConverter.DenormalizeColor(Color.A / 255.0, r, g, b, out clr);

            _updating = true;
            Color = clr;
            _updating = false;
            _rectColor.Fill = new SolidColorBrush(clr);

            // A thumb still being dragged gives "changing"; a click on the track is final.
            Slider slider = (Slider)sender;
            Thumb thumb = slider.Template != null ? FindThumb(slider) : null;
            RaiseColorCommand((thumb != null && thumb.IsDragging) ? ColorChangingCommand : ColorChangedCommand);
        }

        private void Slider_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            RaiseColorCommand(ColorChangedCommand);
        }

        private static Thumb FindThumb(Slider slider)
        {
            Track track = slider.Template.FindName("PART_Track", slider) as Track;
            return track != null ? track.Thumb : null;
        }

        private void RaiseColorCommand(RoutedCommand command)
        {
            if (command.CanExecute(Color, this))
            {
                command.Execute(Color, this);
            }
        }
    }
}
