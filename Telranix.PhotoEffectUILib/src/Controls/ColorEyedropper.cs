/*
 * Samples a screen color with a click-and-click eyedropper. The first click captures the mouse and
 * starts a 250 ms timer. Each tick reads the pixel under the cursor into Color and Brush and runs
 * ContinueEditCommand when the color changes. A second click commits the capture through
 * EndEditCommand. Escape, or any other loss of capture, runs CancelEditCommand. The flags, the
 * timer and the last cursor position are shared across these handlers and are valid only while a
 * capture is active.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Telranix.PhotoEffectUILib.Helper;

namespace Telranix.PhotoEffectUILib.Controls
{
    /// <summary>
    /// Creates a "click and drag" eye dropper button that can get the color from screen
    /// </summary>
    public class ColorEyedropper : ContentControl
    {
        #region Field

        private bool cancelOnLostCapture;
        private bool isCapturing;
        /// <summary>
        /// These start at int.MaxValue so that the first sample never matches and always reads the
        /// screen.
        /// </summary>
        private int lastX = int.MaxValue;
        private int lastY = int.MaxValue;
        /// <summary>
        /// The timer exists only during a capture: it is created in OnMouseDown and stopped and
        /// nulled in OnLostMouseCapture.
        /// </summary>
        private DispatcherTimer timer;

        #endregion

        #region Implement

        /// <summary>
        /// Create UI
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInitialized(EventArgs e)
        {
            // The image is built once from Icon, so setting Icon after initialization does not
            // change what is shown.
            base.OnInitialized(e);
            Image img = new Image();
            img.Source = this.Icon;
            img.Stretch = Stretch.Fill;
            this.Content = img;
        }

        /// <summary>
        /// Handle cancel logic
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Current_PostNotifyInput(object sender, NotifyInputEventArgs e)
        {
            // PostNotifyInput is raised for all input in the application, so Escape is seen even
            // when this control lacks keyboard focus. The handler is subscribed only while
            // capturing.
            var kea = e.StagingItem.Input as KeyEventArgs;

            if (kea != null && kea.Key == Key.Escape && isCapturing)
            {
                // cancel the capture.
                cancelOnLostCapture = true;
                // Releasing capture routes through OnLostMouseCapture, which runs the cancel path
                // because the flag is set.
                ReleaseMouseCapture();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // No flag is set here: cancelOnLostCapture is already true from the start of the
            // capture, so this also cancels.
            if (e.Key == Key.Escape && isCapturing)
            {
                ReleaseMouseCapture();
                e.Handled = true;
            }

            base.OnKeyDown(e);
        }

        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            // Removing with a new delegate works because delegates with the same target and method
            // compare equal.
            InputManager.Current.PostNotifyInput -= new NotifyInputEventHandler(Current_PostNotifyInput);
            Cursor = null;
            isCapturing = false;

            timer.Stop();
            timer = null;

            // The flag stays true unless a second click cleared it, so only that click commits.
            if (cancelOnLostCapture)
            {
                ValueEditorUtils.ExecuteCommand(CancelEditCommand, this, null);
            }
            else
            {
                ValueEditorUtils.ExecuteCommand(EndEditCommand, this, null);
            }

            base.OnLostMouseCapture(e);
        }

        /// <summary>
        /// Drag and drop functionality for the eye dropper
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            // A second click clears the flag so that the loss of capture commits, then takes one
            // final sample.
            if (isCapturing)
            {
                cancelOnLostCapture = false;
                ReleaseMouseCapture();
                UpdatePixelColor();
            }
            else
            {
                // CaptureMouse returns false on failure, and then no edit, timer or subscription
                // is started.
                isCapturing = CaptureMouse();

                if (isCapturing)
                {
                    ValueEditorUtils.ExecuteCommand(BeginEditCommand, this, null);
                    Cursor = EyeDropperCursor;

                    timer = new DispatcherTimer();
                    timer.Interval = TimeSpan.FromMilliseconds(250.0);
                    timer.Tick += new EventHandler(Timer_Tick);
                    timer.Start();

                    // The default is cancel, so any loss of capture other than the committing
                    // click rolls back the edit.
                    cancelOnLostCapture = true;
                    InputManager.Current.PostNotifyInput += new NotifyInputEventHandler(Current_PostNotifyInput);
                }
            }

            e.Handled = true;
            base.OnMouseDown(e);
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            UpdatePixelColor();
        }

        /// <summary>
        /// Helper method for updating the pixel
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        private void UpdatePixelColor()
        {
            UnsafeNativeMethods.Win32Point point = new UnsafeNativeMethods.Win32Point(0, 0);
            UnsafeNativeMethods.GetCursorPos(ref point);
            int x = point.x;
            int y = point.y;

            // The screen read is skipped when the cursor has not moved since the last sample.
            if (x != this.lastX || y != this.lastY)
            {
                this.lastX = x;
                this.lastY = y;

                // A DC for the whole display lets GetPixel take the screen coordinates from
                // GetCursorPos. It is created and deleted on every read.
                IntPtr screenDC = UnsafeNativeMethods.CreateDC("Display", null, null, IntPtr.Zero);
                int colorRef = UnsafeNativeMethods.GetPixel(screenDC, x, y);
                UnsafeNativeMethods.DeleteDC(screenDC);
                // A COLORREF stores red in the low byte, then green, then blue. For example,
                // 0x00336699 gives R 0x99, G 0x66, B 0x33. Alpha is forced to 255.
                System.Windows.Media.Color color = System.Windows.Media.Color.FromArgb(255, (byte)((colorRef >> 0) & 0xFF),
                    (byte)((colorRef >> 8) & 0xFF), (byte)((colorRef >> 16) & 0xFF));

                if (this.Color != color)
                {
                    this.Color = color;
                    this.Brush = new SolidColorBrush(color);
                    // Color, a fresh brush and ContinueEditCommand all change together, and only
                    // when the color differs.
                    ValueEditorUtils.ExecuteCommand(ContinueEditCommand, this, null);
                }
            }
        }
        #endregion
        #region Customize
        /// <summary>
        /// Gets or sets the BeginEditCommand.
        /// </summary>
        /// <value>The BeginEditCommand.</value>
        public ICommand BeginEditCommand
        {
            get { return (ICommand)GetValue(BeginEditCommandProperty); }
            set { SetValue(BeginEditCommandProperty, value); }
        }
        /// <summary>
        /// The command properties default to null and are passed to ValueEditorUtils.ExecuteCommand
        /// unchanged.
        /// </summary>
        public static readonly DependencyProperty BeginEditCommandProperty =
            DependencyProperty.Register("BeginEditCommand", typeof(ICommand), typeof(ColorEyedropper),
            new PropertyMetadata(null));
        /// <summary>
        /// Gets or sets the CancelEditCommand.
        /// </summary>
        /// <value>The CancelEditCommand.</value>
        public ICommand CancelEditCommand
        {
            get { return (ICommand)GetValue(CancelEditCommandProperty); }
            set { SetValue(CancelEditCommandProperty, value); }
        }
        public static readonly DependencyProperty CancelEditCommandProperty =
            DependencyProperty.Register("CancelEditCommand", typeof(ICommand), typeof(ColorEyedropper),
            new PropertyMetadata(null));
        /// <summary>
        /// Gets or sets the Color.
        /// </summary>
        /// <value>The Color.</value>
        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        /// <summary>
        /// The default is Transparent, whose alpha is 0. Sampled colors always have alpha 255, so
        /// the first sample always differs and fires ContinueEditCommand.
        /// </summary>
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color", typeof(Color), typeof(ColorEyedropper),
            new FrameworkPropertyMetadata(System.Windows.Media.Colors.Transparent));
        /// <summary>
        /// Gets or sets the Brush.
        /// </summary>
        /// <value>The Brush.</value>
        public SolidColorBrush Brush
        {
            get { return (SolidColorBrush)GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }

        /// <summary>
        /// Each color change assigns a new SolidColorBrush rather than changing the existing one.
        /// </summary>
        public static readonly DependencyProperty BrushProperty =
            DependencyProperty.Register("Brush", typeof(SolidColorBrush), typeof(ColorEyedropper),
            new FrameworkPropertyMetadata(System.Windows.Media.Brushes.Transparent));
        /// <summary>
        /// Gets or sets the ContinueEditCommand.
        /// </summary>
        /// <value>The ContinueEditCommand.</value>
        public ICommand ContinueEditCommand
        {
            get { return (ICommand)GetValue(ContinueEditCommandProperty); }
            set { SetValue(ContinueEditCommandProperty, value); }
        }
        public static readonly DependencyProperty ContinueEditCommandProperty =
            DependencyProperty.Register("ContinueEditCommand", typeof(ICommand), typeof(ColorEyedropper),
            new PropertyMetadata(null));
        /// <summary>
        /// Gets or sets the EndEditCommand.
        /// </summary>
        /// <value>The EndEditCommand.</value>
        public ICommand EndEditCommand
        {
            get { return (ICommand)GetValue(EndEditCommandProperty); }
            set { SetValue(EndEditCommandProperty, value); }
        }
        public static readonly DependencyProperty EndEditCommandProperty =
            DependencyProperty.Register("EndEditCommand", typeof(ICommand), typeof(ColorEyedropper),
            new PropertyMetadata(null));
        /// <summary>
        /// Gets or sets the Icon.
        /// </summary>
        /// <value>The Icon.</value>
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        /// <summary>
        /// Icon is read only in OnInitialized.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(ImageSource), typeof(ColorEyedropper),
            new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Gets or sets the EyeDropperCursor.
        /// </summary>
        /// <value>The EyeDropperCursor.</value>
        public Cursor EyeDropperCursor
        {
            get { return (Cursor)GetValue(EyeDropperCursorProperty); }
            set { SetValue(EyeDropperCursorProperty, value); }
        }

        /// <summary>
        /// The cursor is applied when capture starts and reset to null when capture is lost.
        /// </summary>
        public static readonly DependencyProperty EyeDropperCursorProperty =
            DependencyProperty.Register("EyeDropperCursor", typeof(Cursor), typeof(ColorEyedropper),
            new FrameworkPropertyMetadata(null));

        #endregion
    }
}
