/*
 * Pairs a labelled slider with a text box for one effect parameter. The text box always uses a
 * 0–100 scale while the slider may have any Minimum and Maximum, and UpdateTextBox and
 * UpdatePropertySlider map linearly between them. Every programmatic update detaches OnTextChanged
 * and OnSliderValueChanged first and reattaches them afterwards, so one side writing the other
 * does not loop back. Changes are reported through the bubbling routed events ValueChanged,
 * SliderMouseLeftButtonUp and TextChangedManually.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using CommonUtilLibrary.UI;
using Helper = Telranix.PhotoEffectUILib.Helper;

namespace Telranix.PhotoEffectUILib.Controls
{
    /// <summary>
    /// Equal holds when two doubles differ by at most 0.00001 (an absolute, not relative,
    /// tolerance); e.g. 0.1 + 0.2 and 0.3 compare equal.
    /// </summary>
    public static class DoubleHelper
    {
        private static readonly double Diff = 0.00001;

        public static bool Equal(double d1, double d2)
        {
            if (Math.Abs(d1 - d2) <= Diff)
            {
                return true;
            }
            return false;
        }
    }

    [DefaultEvent("ValueChanged")]
    public partial class EffectPropertyControl : UserControl
    {
        /// <summary>
        /// Raised after every slider value change, whether it comes from dragging, the Value setter
        /// or typed text.
        /// </summary>
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            "ValueChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(EffectPropertyControl));

        public static readonly RoutedEvent SliderMouseLeftButtonUpEvent = EventManager.RegisterRoutedEvent(
           "SliderMouseLeftButtonUp", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(EffectPropertyControl));

        public static readonly RoutedEvent TextChangedManuallyEvent = EventManager.RegisterRoutedEvent(
           "TextChangedManually", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(EffectPropertyControl));

        public event RoutedEventHandler ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        public event RoutedEventHandler SliderMouseLeftButtonUp
        {
            add { AddHandler(SliderMouseLeftButtonUpEvent, value); }
            remove { RemoveHandler(SliderMouseLeftButtonUpEvent, value); }
        }

        // This is to be interested when the user has changed the property by editing directly the text box
        public event RoutedEventHandler TextChangedManually
        {
            add { AddHandler(TextChangedManuallyEvent, value); }
            remove { RemoveHandler(TextChangedManuallyEvent, value); }
        }
        
        // Minimum and maximum value for display purpose only.
        private static readonly double dDisplayMaximum = 100.0;
        private static readonly double dDisplayMinimum = 0.0;

        public EffectPropertyControl()
        {
            InitializeComponent();
        }

        #region PublicProperty

        /// <summary>
        /// Value is in the slider's own range, not the 0–100 display scale.
        /// </summary>
        public double Value
        {
            get 
            {
                return propertySlider.Value;
            }
            set
            {
                propertySlider.Value = value;
            }
        }

        public double SmallChange
        {
            set
            {
                propertySlider.SmallChange = value;
            }
        }

        public double LargeChange
        {
            set
            {
                propertySlider.LargeChange = value;
            }
        }

        /// <summary>
        /// Setting Maximum or Minimum does not itself rewrite the text box; the text follows on the
        /// next slider value change or on Loaded.
        /// </summary>
        public double Maximum
        {
            set
            {
                propertySlider.Maximum = value;
            }
        }

        public double Minimum
        {
            set
            {
                propertySlider.Minimum = value;
            }
        }

        public FlowDirection SliderDirection
        {
            set
            {
                propertySlider.FlowDirection = value;
            }
        }

        public string Description
        {
            set
            {
                propertyDescription.Content = value;
            }
        }

        #endregion

        #region PrivateFunction

        // Update the slider value according to the text box
        private bool UpdatePropertySlider()
        {
            try
            {
                // Double.Parse uses the current culture; a parse failure returns false and leaves
                // the slider unchanged.
                double d = Double.Parse(propertyTextBox.Text);
                double dSliderMax = propertySlider.Maximum;
                double dSliderMin = propertySlider.Minimum;
                double d2 = d;
                // When the slider is already 0..100 the number is used as is. Otherwise the
                // display ends snap to the slider ends and values between are mapped linearly;
                // e.g. for a slider of -50..50, text 25 gives 25 * 100 / 100 + (-50) = -25.
                if (!DoubleHelper.Equal(dDisplayMaximum, dSliderMax)
                || !DoubleHelper.Equal(dDisplayMinimum, dSliderMin))
                {
                    if (DoubleHelper.Equal(d, dDisplayMaximum))
                    {
                        d2 = dSliderMax;
                    }
                    else if (DoubleHelper.Equal(d, dDisplayMinimum))
                    {
                        d2 = dSliderMin;
                    }
                    else
                    {
                        d2 = (d2 * (dSliderMax - dSliderMin) / (dDisplayMaximum - dDisplayMinimum)) + dSliderMin;
                    }
                }
                // The slider coerces values outside its Minimum..Maximum.
                propertySlider.Value = d2;
            }
            catch(Exception )
            {
                return false;
            }

            return true;
        }

        // Update the text box value according to the slider
        private bool UpdateTextBox()
        {
            try
            {
                double sliderValue = propertySlider.Value;
                double dSliderMax = propertySlider.Maximum;
                double dSliderMin = propertySlider.Minimum;
                double d = sliderValue;
                if (!DoubleHelper.Equal(dDisplayMaximum, dSliderMax)
                || !DoubleHelper.Equal(dDisplayMinimum, dSliderMin))
                {
                    if (DoubleHelper.Equal(sliderValue, dSliderMax))
                    {
                        d = dDisplayMaximum;
                    }
                    else if (DoubleHelper.Equal(sliderValue, dSliderMin))
                    {
                        d = dDisplayMinimum;
                    }
                    else
                    {
                        // Example: a slider of 0..2 at 0.5 gives 100 * 0.5 / 2 = 25.
                        d = (dDisplayMaximum - dDisplayMinimum) * (sliderValue - dSliderMin) / (dSliderMax - dSliderMin);
                    }
                }
                // F0 rounds to a whole number, so 33.4 shows as 33 and 33.6 as 34.
                string textValue = string.Format("{0:F0}", d);
                propertyTextBox.Text = textValue;
            }
            catch(Exception)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region EventHandler

        // event handler to notify the caller that the mouse left button has been released on the slider.
        void OnSliderPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs();
            newEventArgs.RoutedEvent = EffectPropertyControl.SliderMouseLeftButtonUpEvent;
            RaiseEvent(newEventArgs);
        }

        void OnSliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Marks the slider's own ValueChanged as handled, so only this control's ValueChanged
            // event bubbles further.
            e.Handled = true;

            // Detaching keeps the text write in UpdateTextBox from re-entering OnTextChanged and
            // setting the slider again.
            propertyTextBox.TextChanged -= OnTextChanged;
            propertySlider.ValueChanged -= OnSliderValueChanged;

            UpdateTextBox();

            propertyTextBox.TextChanged += OnTextChanged;
            propertySlider.ValueChanged += OnSliderValueChanged;

            RoutedEventArgs newEventArgs = new RoutedEventArgs();
            newEventArgs.RoutedEvent = EffectPropertyControl.ValueChangedEvent;
            RaiseEvent(newEventArgs);
        }

        // event handler to verify validity of user input, if total invalid then revert the old value back.
        // Texts change according to slider, but not in revert. Slider not changed in revert.
        // According to specification, the only range accepted is [0, 100].
        void OnTextChanged(object sender, RoutedEventArgs e)
        {
            // An empty box is left alone so the user can clear it before typing; the slider keeps
            // its value.
            if ("" == propertyTextBox.Text) 
                return;

            double textValue;
            // The range test compares truncated integers, so 100.7 becomes 100 and -0.5 becomes 0
            // and both pass. Text containing a space is rejected even if it would parse.
            bool space = propertyTextBox.Text.Contains(' ');
            bool flag = Double.TryParse(propertyTextBox.Text, out textValue);
            if (space || !flag || (int)textValue < (int)dDisplayMinimum || (int)textValue > (int)dDisplayMaximum )
            {
                propertyTextBox.TextChanged -= OnTextChanged;
                propertySlider.ValueChanged -= OnSliderValueChanged;

                // Puts the text back to the slider's current value without moving the slider.
                UpdateTextBox();

                propertyTextBox.TextChanged += OnTextChanged;
                propertySlider.ValueChanged += OnSliderValueChanged;

                string message = string.Format("Please enter a number between {0:F0} and {1:F0}.", dDisplayMinimum, dDisplayMaximum);
                StyleMessageBox.Show(message, Helper.StringFinder.StrDict["strPhotoPower_ProductName"], MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // When the slider value changes, OnSliderValueChanged runs here with both handlers
            // attached. It rewrites the text in F0 form and raises ValueChanged before
            // TextChangedManually is raised below.
            UpdatePropertySlider();
            RoutedEventArgs newEventArgs = new RoutedEventArgs();
            newEventArgs.RoutedEvent = EffectPropertyControl.TextChangedManuallyEvent;
            RaiseEvent(newEventArgs);
        }

        void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            // Only unshifted top-row or keypad digit keys stay unhandled; every other key,
            // including Shift with a digit, is marked handled.
            bool prevent = !(Keyboard.Modifiers == ModifierKeys.Shift);
            prevent &= ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9));
            if (!prevent)
                e.Handled = true;
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Syncs the text with the initial slider value before subscribing; removing first
            // avoids a double subscription if the handlers are already attached.
            propertyTextBox.TextChanged -= OnTextChanged;
            propertySlider.ValueChanged -= OnSliderValueChanged;

            UpdateTextBox();

            propertySlider.ValueChanged += OnSliderValueChanged;
            propertyTextBox.TextChanged += OnTextChanged;
            propertyTextBox.ToolTip = string.Format("Please enter a number between {0:F0} and {1:F0}.", dDisplayMinimum, dDisplayMaximum);

            // The slider gets no context menu and accepts no drag-and-drop.
            propertySlider.ContextMenu = null;
            propertySlider.AllowDrop = false;
        }

        #endregion

    }
}
