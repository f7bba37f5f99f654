/*
 * A WPF control that edits one colour through a ColorModel kept in _model, showing its parts on up
 * to four component sliders and an alpha slider, picked by the current ColorSpace. Moving a slider
 * edits a new model and hands it to SetModel, which writes the Color property under the _updating
 * flag and then calls UpdateSliders to redraw labels, values, gradient backgrounds and the swatch.
 * A Color change from outside rebuilds the model and redraws every slider. Eyedropper commands
 * save the colour when picking starts, apply each picked colour, restore the saved one on cancel,
 * and end like a slider release by running EndEditCommand. Four float structs for CMYK, RGB, HLS
 * and HSB values follow the control.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Telranix.PhotoEffectUILib.Helper;
using Telranix.PhotoEffectUILib.ValueConverter;

namespace Telranix.PhotoEffectUILib.Controls
{
    /// <summary>
    /// Colour editor: a swatch, a choice of colour space (RGB, HSB, HLS, CMYK), one slider per
    /// component with a gradient showing where it leads, an alpha slider and a screen eye dropper.
    /// Color follows every change; EndEditCommand runs when an edit is finished (slider released,
    /// colour picked from the screen).
    /// </summary>
    public partial class ColorEditor : UserControl
    {
        /// <summary>
        /// Ties a slider label to a getter and setter on ColorModel and to a converter that turns
        /// the whole model into the slider's background brush; a null Gradient makes UpdateSliders
        /// use the HueBrush resource.
        /// </summary>
        private sealed class Channel
        {
            public readonly string Name;
            public readonly Func<ColorModel, float> Get;
            public readonly Action<ColorModel, float> Set;
            public readonly IValueConverter Gradient;

            public Channel(string name, Func<ColorModel, float> get, Action<ColorModel, float> set, IValueConverter gradient)
            {
                Name = name;
                Get = get;
                Set = set;
                Gradient = gradient;
            }
        }

        /// <summary>
        /// One instance serves both HSB and HLS, so the first slider shows the same hue in either
        /// space; its null converter selects the fixed HueBrush.
        /// </summary>
        private static readonly Channel HueChannel = new Channel("H", m => m.Hue, (m, v) => m.Hue = v, null);
        /// <summary>
        /// Kept out of Channels because it belongs to alphaSlider alone, whatever the colour space.
        /// </summary>
        private static readonly Channel AlphaChannel = new Channel("A", m => m.ScA, (m, v) => m.ScA = v, new AlphaGradientConverter());

        /// <summary>
        /// Array position is slider position: entry i drives slider i, and OnSliderValueChanged
        /// maps a slider back with Array.IndexOf. No array may hold more than the four sliders, and
        /// every ColorSpace shown in the combo box needs an entry here, or the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<ColorSpace, Channel[]> Channels = new Dictionary<ColorSpace, Channel[]>
        {
            { ColorSpace.Rgb, new[]
                {
                    new Channel("R", m => m.ScR, (m, v) => m.ScR = v, new RedGradientConverter()),
                    new Channel("G", m => m.ScG, (m, v) => m.ScG = v, new GreenGradientConverter()),
                    new Channel("B", m => m.ScB, (m, v) => m.ScB = v, new BlueGradientConverter()),
                }
            },
            { ColorSpace.Hsb, new[]
                {
                    HueChannel,
                    new Channel("S", m => m.HsbS, (m, v) => m.HsbS = v, new HsbSaturationGradientConverter()),
                    new Channel("B", m => m.HsbB, (m, v) => m.HsbB = v, new HsbBrightnessGradientConverter()),
                }
            },
            { ColorSpace.Hls, new[]
                {
                    HueChannel,
                    new Channel("L", m => m.HlsL, (m, v) => m.HlsL = v, new HlsLightnessGradientConverter()),
                    new Channel("S", m => m.HlsS, (m, v) => m.HlsS = v, new HlsSaturationGradientConverter()),
                }
            },
            { ColorSpace.Cmyk, new[]
                {
                    new Channel("C", m => m.Cyan, (m, v) => m.Cyan = v, new CyanGradientConverter()),
                    new Channel("M", m => m.Magenta, (m, v) => m.Magenta = v, new MagentaGradientConverter()),
                    new Channel("Y", m => m.Yellow, (m, v) => m.Yellow = v, new YellowGradientConverter()),
                    new Channel("K", m => m.Black, (m, v) => m.Black = v, new BlackGradientConverter()),
                }
            },
        };

        /// <summary>
        /// Binds two-way by default, so a plain binding on Color receives every edit without
        /// stating Mode.
        /// </summary>
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register(
            "Color", typeof(Color), typeof(ColorEditor),
            new FrameworkPropertyMetadata(Colors.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnColorPropertyChanged));

        public static readonly DependencyProperty ColorSpaceProperty = DependencyProperty.Register(
            "ColorSpace", typeof(ColorSpace), typeof(ColorEditor),
            new FrameworkPropertyMetadata(ColorSpace.Rgb, OnColorSpacePropertyChanged));

        public static readonly DependencyProperty EndEditCommandProperty = DependencyProperty.Register(
            "EndEditCommand", typeof(ICommand), typeof(ColorEditor), new PropertyMetadata(null));

        /// <summary>
        /// Entry i pairs with _labels[i] and with channel i of the current space. Both arrays stay
        /// null until the constructor fills them, which is why handlers that can run earlier check
        /// for null.
        /// </summary>
        private readonly Slider[] _sliders;
        private readonly TextBlock[] _labels;
        private ColorModel _model = new ColorModel();
        /// <summary>
        /// True while the control writes Color or slider values itself, so the change callbacks
        /// ignore their own feedback.
        /// </summary>
        private bool _updating;
        /// <summary>
        /// Set only when the eyedropper starts, read only on cancel.
        /// </summary>
        private Color _colorBeforePicking;

        public ColorEditor()
        {
            InitializeComponent();
            // Filled after InitializeComponent because the named sliders and labels exist only
            // from then on.
            _sliders = new[] { slider1, slider2, slider3, slider4 };
            _labels = new[] { label1, label2, label3, label4 };
            colorSpaceComboBox.ItemsSource = Enum.GetValues(typeof(ColorSpace));
            colorSpaceComboBox.SelectedItem = ColorSpace;
            eyedropper.BeginEditCommand = new DelegateCommand(OnPickingStarted);
            eyedropper.ContinueEditCommand = new DelegateCommand(OnColorPicked);
            eyedropper.CancelEditCommand = new DelegateCommand(OnPickingCanceled);
            eyedropper.EndEditCommand = new DelegateCommand(EndEdit);
            // Built from Color rather than kept from the field initializer, then drawn in full
            // with no slider skipped.
            _model = new ColorModel(Color);
            UpdateSliders(null);
        }

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public ColorSpace ColorSpace
        {
            get { return (ColorSpace)GetValue(ColorSpaceProperty); }
            set { SetValue(ColorSpaceProperty, value); }
        }

        public ICommand EndEditCommand
        {
            get { return (ICommand)GetValue(EndEditCommandProperty); }
            set { SetValue(EndEditCommandProperty, value); }
        }

        private static void OnColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ColorEditor editor = (ColorEditor)d;
            // Skips changes that SetModel makes itself, so its model is kept instead of being
            // rebuilt from the colour it produced.
            if (!editor._updating)
            {
                editor._model = new ColorModel((Color)e.NewValue);
                editor.UpdateSliders(null);
            }
        }

        private static void OnColorSpacePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ColorEditor editor = (ColorEditor)d;
            // The callback can run before InitializeComponent has created the combo box.
            if (editor.colorSpaceComboBox != null)
            {
                editor.colorSpaceComboBox.SelectedItem = e.NewValue;
            }
            editor.UpdateSliders(null);
        }

        private void OnColorSpaceChanged(object sender, SelectionChangedEventArgs e)
        {
            // Pushes the user's choice into ColorSpace, whose callback sets the same item back and
            // relabels the sliders.
            if (colorSpaceComboBox.SelectedItem is ColorSpace)
            {
                ColorSpace = (ColorSpace)colorSpaceComboBox.SelectedItem;
            }
        }

        private void OnSliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Marks the routed ValueChanged as handled so ancestors do not also react to it.
            e.Handled = true;
            if (_updating || _sliders == null)
            {
                return;
            }
            // Example: in HLS the second slider maps to the "L" channel, the alpha slider to
            // AlphaChannel.
            Channel channel = sender == alphaSlider ? AlphaChannel : Channels[ColorSpace][Array.IndexOf(_sliders, sender)];
            ColorModel model = new ColorModel(_model);
            channel.Set(model, (float)e.NewValue);
            // The sender is passed so UpdateSliders leaves the dragged slider's value alone.
            SetModel(model, sender as Slider);
        }

        private void OnSliderMouseUp(object sender, MouseButtonEventArgs e)
        {
            // A drag only updates Color; the end-of-edit command waits for the mouse release.
            EndEdit();
        }

        private void OnPickingStarted()
        {
            _colorBeforePicking = Color;
        }

        private void OnColorPicked()
        {
            // Each picked colour replaces the model outright, with no slider skipped.
            SetModel(new ColorModel(eyedropper.Color), null);
        }

        private void OnPickingCanceled()
        {
            // Undoes the picked colours by restoring the one saved when picking began.
            SetModel(new ColorModel(_colorBeforePicking), null);
        }

        private void EndEdit()
        {
            ValueEditorUtils.ExecuteCommand(EndEditCommand, this, null);
        }

        /// <summary>Takes the edited colour and shows it on every slider but the one being moved.</summary>
        private void SetModel(ColorModel model, Slider moving)
        {
            _model = model;
            // Set around the Color write so OnColorPropertyChanged keeps this model rather than
            // building one from the new colour.
            _updating = true;
            Color = model.Color;
            _updating = false;
            UpdateSliders(moving);
        }

        private void UpdateSliders(Slider moving)
        {
            if (_sliders == null)
            {
                return;
            }
            // Writing slider values below raises ValueChanged; the flag makes OnSliderValueChanged
            // return at once.
            _updating = true;
            Channel[] channels = Channels[ColorSpace];
            for (int i = 0; i < _sliders.Length; i++)
            {
                // CMYK shows all four sliders; RGB, HSB and HLS show three and collapse slider4
                // and label4.
                Visibility visibility = i < channels.Length ? Visibility.Visible : Visibility.Collapsed;
                _sliders[i].Visibility = visibility;
                _labels[i].Visibility = visibility;
                if (i < channels.Length)
                {
                    _labels[i].Text = channels[i].Name;
                    if (_sliders[i] != moving)
                    {
                        _sliders[i].Value = channels[i].Get(_model);
                    }
                    // Each gradient is computed from the full model, so moving one component
                    // redraws the other sliders' backgrounds.
                    _sliders[i].Background = channels[i].Gradient != null
                        ? (Brush)channels[i].Gradient.Convert(_model, typeof(Brush), null, CultureInfo.CurrentCulture)
                        : (Brush)FindResource("HueBrush");
                }
            }
            if (alphaSlider != moving)
            {
                alphaSlider.Value = _model.ScA;
            }
            // A new clone of CheckerBrush goes to the converter each time, so the shared resource
            // itself is never handed over.
            alphaSlider.Background = (Brush)AlphaChannel.Gradient.Convert(_model, typeof(Brush), ((Brush)FindResource("CheckerBrush")).Clone(), CultureInfo.CurrentCulture);
            colorSwatch.Fill = new SolidColorBrush(_model.Color);
            _updating = false;
        }
    }
}

namespace Telranix.PhotoEffectUILib.Controls
{
    /// <remarks>Formatted color types.</remarks>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
    public struct CmykColor
    {
        /// <summary>
        /// Sequential layout keeps fields in declaration order. Reordering them changes the memory
        /// layout seen by code that reads these structs as raw floats. The constructors store
        /// values without range checks.
        /// </summary>
        public float Cyan;
        public float Magenta;
        public float Yellow;
        public float Black;

        /// <summary>
        /// Parameters follow field order: CmykColor(0, 0, 0, 1) sets only Black.
        /// </summary>
        public CmykColor(float cyan, float magenta, float yellow, float black)
        {
            this.Cyan = cyan;
            this.Magenta = magenta;
            this.Yellow = yellow;
            this.Black = black;
        }
    }

    /// <remarks>Formatted color types.</remarks>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
    public struct RgbColor
    {
        public float Red;
        public float Green;
        public float Blue;

        /// <summary>
        /// RgbColor(1, 0, 0) sets Red to 1 and the other fields to 0.
        /// </summary>
        public RgbColor(float red, float green, float blue)
        {
            this.Red = red;
            this.Green = green;
            this.Blue = blue;
        }
    }

    /// <remarks>Formatted color types.</remarks>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
    public struct HlsColor
    {
        /// <summary>
        /// Here Lightness comes before Saturation, whereas HsbColor puts Saturation before
        /// Brightness.
        /// </summary>
        public float Hue;
        public float Lightness;
        public float Saturation;

        /// <summary>
        /// Lightness is the second argument; passing values in HsbColor's hue, saturation,
        /// brightness order would swap lightness and saturation.
        /// </summary>
        public HlsColor(float hue, float lightness, float saturation)
        {
            this.Hue = hue;
            this.Lightness = lightness;
            this.Saturation = saturation;
        }
    }

    /// <remarks>Formatted color types.</remarks>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
    public struct HsbColor
    {
        public float Hue;
        public float Saturation;
        public float Brightness;

        /// <summary>
        /// Hue comes first and saturation second, matching the field order.
        /// </summary>
        public HsbColor(float hue, float saturation, float brightness)
        {
            this.Hue = hue;
            this.Saturation = saturation;
            this.Brightness = brightness;
        }
    }
}
