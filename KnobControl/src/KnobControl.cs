/*
 * A WPF rotary knob. Pressing the left button on the template's dial captures the mouse, and each
 * pointer position becomes a clock angle measured clockwise from the top of the control. The
 * change in the pointer's angle, optionally rounded to the nearest SnapAngle, since the last event
 * is added to a tracked dial angle, which is clamped to an arc when rotation is constrained. Mouse
 * events only set a target angle and a state. A per-frame rendering handler moves the Angle
 * property toward that target, either at once or through a damped spring, and raises DialFinished
 * when the spring settles. Setting Angle rotates the dial and refreshes SnapValue from the
 * SnapValues list.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace KnobControl 
{
    public class KnobControl : Control 
    {
        /// <summary>
        /// Animating states are driven by the spring in the frame handler, Snapped states mean
        /// Angle has reached its target, and MouseUpAnimatingToSnapAngle also tells the frame
        /// handler to unhook itself once it finishes.
        /// </summary>
        internal enum RotationState 
        {
            AnimatingToSnapAngle,
            AnimatingToPointer,
            SnappedToSnapAngle,
            SnappedToPointer,
            MouseUpAnimatingToSnapAngle
        };

        /// <summary>
        /// Template parts; either may be missing, so each use is null-checked.
        /// </summary>
        private FrameworkElement _dial    = null;
        private FrameworkElement _foreground   = null;

        /// <summary>
        /// Labels for snap positions in order: the first sits at CounterClockwiseMostAngle and each
        /// next one SnapAngle degrees clockwise of the one before.
        /// </summary>
        private StringCollection _snapValues = new StringCollection();
        private RotationState _rotationState = RotationState.SnappedToSnapAngle;
        /// <summary>
        /// Dial angle in degrees tracked during a drag; it moves by the change in the pointer's
        /// snapped angle and is where the dial settles on release.
        /// </summary>
        private double    _snapTheta     = 0.0;
        /// <summary>
        /// Target angle the frame handler moves Angle toward.
        /// </summary>
        private double    _desiredTheta  = 0.0;
        /// <summary>
        /// Signed offset from _snapTheta to the pointer's snapped angle after the previous mouse
        /// event; holding it fixed makes the dial turn with the pointer without jumping under it.
        /// </summary>
        private double    _prevTheta2PointerDelta = 0.0;
        private double    _pointerSnapTheta = 0.0;
        /// <summary>
        /// Created and started by BeginAnimation and set to null when motion stops; the spring step
        /// reads its elapsed time.
        /// </summary>
        Stopwatch         stopwatch = new Stopwatch();

        /// <summary>
        /// Pointer offsets from the centre smaller than this are replaced before the arctangent
        /// division.
        /// </summary>
        const double offlimits = 1.0E-3f;

        /// <summary>
        /// Spring constant k and damping c of the settle animation, used in a = -kx - cv with x in
        /// degrees.
        /// </summary>
        public static readonly DependencyProperty SnapSpringStrengthProperty =
            DependencyProperty.Register("SnapSpringStrength", typeof(double), typeof(KnobControl), new FrameworkPropertyMetadata(1000.0));
        public static readonly DependencyProperty SnapSpringDampingProperty =
            DependencyProperty.Register("SnapSpringDamping", typeof(double), typeof(KnobControl), new FrameworkPropertyMetadata(17.0));
        public static readonly DependencyProperty SnapValueProperty =
            DependencyProperty.Register("SnapValue", typeof(string), typeof(KnobControl), new FrameworkPropertyMetadata(String.Empty));
        /// <summary>
        /// Every set of Angle runs CoerceTheta, which refreshes SnapValue and leaves the value
        /// unchanged, then ThetaChanged, which rotates the dial.
        /// </summary>
        public static readonly DependencyProperty AngleProperty =
            DependencyProperty.Register("Angle", typeof(double), typeof(KnobControl), new FrameworkPropertyMetadata(0.0, new PropertyChangedCallback(ThetaChanged), new CoerceValueCallback(CoerceTheta)));
        public static readonly DependencyProperty RotationIsConstrainedProperty =
            DependencyProperty.Register("RotationIsConstrained", typeof(Boolean), typeof(KnobControl), new FrameworkPropertyMetadata(false));
        public static readonly DependencyProperty CounterClockwiseMostAngleProperty =
            DependencyProperty.Register("CounterClockwiseMostAngle", typeof(double), typeof(KnobControl), new FrameworkPropertyMetadata(0.0));
        public static readonly DependencyProperty ClockwiseMostAngleProperty =
            DependencyProperty.Register("ClockwiseMostAngle", typeof(double), typeof(KnobControl), new FrameworkPropertyMetadata(0.0));
        public static readonly DependencyProperty SnapAngleProperty =
            DependencyProperty.Register("SnapAngle", typeof(double), typeof(KnobControl), new FrameworkPropertyMetadata(30.0));
        /// <summary>
        /// Degrees within which an angle counts as sitting on a snap position.
        /// </summary>
        public static readonly DependencyProperty SnapToValueToleranceProperty =
            DependencyProperty.Register("SnapToValueTolerance", typeof(double), typeof(KnobControl), new FrameworkPropertyMetadata(2.0));
        public static readonly DependencyProperty CursorAttractsNearestSnapProperty =
            DependencyProperty.Register("CursorAttractsNearestSnap", typeof(Boolean), typeof(KnobControl), new FrameworkPropertyMetadata(false));
        public static readonly DependencyProperty SnapToSnapAngleProperty =
            DependencyProperty.Register("SnapToSnapAngle", typeof(Boolean), typeof(KnobControl), new FrameworkPropertyMetadata(true));
        public static readonly DependencyProperty RotationIsAnimatedProperty =
            DependencyProperty.Register("RotationIsAnimated", typeof(Boolean), typeof(KnobControl), new FrameworkPropertyMetadata(true));
        /// <summary>
        /// Bubbles with an old value of 0.0 and the settled Angle as the new value.
        /// </summary>
        public static readonly RoutedEvent DialFinishedEvent =
            EventManager.RegisterRoutedEvent("DialFinished", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<double>), typeof(KnobControl));

        static KnobControl() 
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(KnobControl), new FrameworkPropertyMetadata(typeof(KnobControl)));
        }

        public override void OnApplyTemplate() 
        {
            base.OnApplyTemplate();
            _dial = Template.FindName("PART_Dial", this) as FrameworkElement;
            if (_dial != null) 
            {
                _dial.RenderTransformOrigin = new Point(0.5, 0.5);
                _dial.MouseLeftButtonDown += dial_MouseLeftButtonDown;
            }

            _foreground = Template.FindName("PART_Foreground", this) as FrameworkElement;
            // Clicks pass through the foreground overlay to the dial beneath it, whose button-down
            // handler starts a drag.
            if (_foreground != null) _foreground.IsHitTestVisible = false;

            // Start with no pending motion; CoerceTheta is called directly because no property
            // change has happened yet to compute the first SnapValue.
            _snapTheta = _desiredTheta = Angle;
            CoerceTheta(this, Angle);
            if (_dial != null) _dial.RenderTransform = new RotateTransform(Angle, 0.5, 0.5);
        }

        public double SnapSpringStrength 
        {
            get { return (double)GetValue(SnapSpringStrengthProperty); }
            set { SetValue(SnapSpringStrengthProperty, value); }
        }

        public double SnapSpringDamping 
        {
            get { return (double)GetValue(SnapSpringDampingProperty); }
            set { SetValue(SnapSpringDampingProperty, value); }
        }

        public string SnapValue 
        {
            get { return (string)GetValue(SnapValueProperty); }
            set { SetValue(SnapValueProperty, value); }
        }

        public double Angle 
        {
            get { return (double)GetValue(AngleProperty); }
            set { SetValue(AngleProperty, value); }
        }

        static object CoerceTheta(DependencyObject d, object value) 
        {
            KnobControl knobControl = d as KnobControl;
            if (knobControl != null) 
            {
                double theta = (double)value;
                knobControl.SnapValue = knobControl.SnapValueFromSnapAngle(theta);
                return theta;
            }
            return null;
        }

        /// <summary>
        /// Returns a label only when newTheta is within tolerance of _snapTheta, then walks the
        /// snap positions. For example, with CounterClockwiseMostAngle 0, SnapAngle 30, labels a,
        /// b, c, _snapTheta 60 and newTheta 61, the delta of 1 is under 2, and the walk checks 0,
        /// then 30, then 60, returning c. Otherwise, or with no match, it returns the empty string.
        /// </summary>
        string SnapValueFromSnapAngle(double newTheta) 
        {
            if (Math.Abs(DeltaBetween(newTheta, _snapTheta)) < SnapToValueTolerance) 
            {
                double valueTheta = CounterClockwiseMostAngle;
                foreach (string s in _snapValues) 
                {
                    if (Math.Abs(DeltaBetween(valueTheta, _snapTheta)) < SnapToValueTolerance) return s;
                    // Steps through AddDeltaToTheta, so positions are wrapped into [0, 360) and
                    // clamped when rotation is constrained.
                    valueTheta = AddDeltaToTheta(valueTheta, SnapAngle);
                }
            }
            return String.Empty;
        }

        static void ThetaChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) 
        {
            KnobControl knobControl = d as KnobControl;
            if (knobControl != null) 
            {
                // Each new Angle replaces the dial's transform with a fresh rotation.
                if (knobControl._dial != null) knobControl._dial.RenderTransform = new RotateTransform((double)e.NewValue, 0.5, 0.5);
            }
        }

        /// <summary>
        /// Angle converted from degrees to radians.
        /// </summary>
        private double ThetaAsRadians 
        {
            get { return Angle * Math.PI / 180.0; }
        }

        public bool RotationIsConstrained 
        {
            get { return (Boolean)GetValue(RotationIsConstrainedProperty); }
            set { SetValue(RotationIsConstrainedProperty, value); }
        }

        public double CounterClockwiseMostAngle 
        {
            get { return (double)GetValue(CounterClockwiseMostAngleProperty); }
            set { SetValue(CounterClockwiseMostAngleProperty, value); }
        }

        public double ClockwiseMostAngle 
        {
            get { return (double)GetValue(ClockwiseMostAngleProperty); }
            set { SetValue(ClockwiseMostAngleProperty, value); }
        }

        public double SnapAngle 
        {
            get { return (double)GetValue(SnapAngleProperty); }
            set { SetValue(SnapAngleProperty, value); }
        }

        public double SnapToValueTolerance 
        {
            get { return (double)GetValue(SnapToValueToleranceProperty); }
            set { SetValue(SnapToValueToleranceProperty, value); }
        }

        public Boolean CursorAttractsNearestSnap 
        {
            get { return (Boolean)GetValue(CursorAttractsNearestSnapProperty); }
            set { SetValue(CursorAttractsNearestSnapProperty, value); }
        }

        public Boolean SnapToSnapAngle 
        {
            get { return (Boolean)GetValue(SnapToSnapAngleProperty); }
            set { SetValue(SnapToSnapAngleProperty, value); }
        }

        public Boolean RotationIsAnimated 
        {
            get { return (Boolean)GetValue(RotationIsAnimatedProperty); }
            set { SetValue(RotationIsAnimatedProperty, value); }
        }

        /// <summary>
        /// A plain field-backed property with no change notification; SnapValue is recomputed only
        /// on the next Angle set.
        /// </summary>
        public StringCollection SnapValues 
        {
            get { return _snapValues; }
            set { _snapValues = value; }
        }

        public event RoutedPropertyChangedEventHandler<double> DialFinished 
        {
            add { AddHandler(DialFinishedEvent, value); }
            remove { RemoveHandler(DialFinishedEvent, value); }
        }

        private void dial_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) 
        {
            if (IsEnabled) 
            {
                // Finish any motion in progress by jumping to its target; removing the handler
                // first also keeps the later += from attaching it twice.
                Angle = _desiredTheta;
                CompositionTarget.Rendering -= CompositionTarget_Rendering;
                _rotationState = RotationState.SnappedToSnapAngle;
                stopwatch = null;

                _snapTheta = Angle;
                double pointAngle = CalculatePointerThetaInDegrees(e.GetPosition(this));
                // Rounds the pointer to the nearest snap angle. With SnapAngle 30, a pointer at 50
                // has remainder 20 > 15, so it becomes 60; 40 becomes 30; 350 would round to 360
                // and is wrapped to 0.
                double pointSnapAngle = pointAngle - (pointAngle % SnapAngle);  // next lowest snap angle to pointer
                if ((pointAngle % SnapAngle) > SnapAngle/2.0) 
                {  // round up to nearest snap angle
                    pointSnapAngle = (pointSnapAngle + SnapAngle) == 360.0 ? 0.0 : (pointSnapAngle + SnapAngle);
                }
                if (!SnapToSnapAngle) pointSnapAngle = pointAngle;
                // Remembers how far the grabbed point is from the dial angle, so later moves apply
                // only the change.
                _prevTheta2PointerDelta = DeltaBetween(pointSnapAngle, _snapTheta);
                // Capture keeps move and button-up events coming to this control when the pointer
                // leaves it.
                CaptureMouse();
                CompositionTarget.Rendering += CompositionTarget_Rendering;
            }
        }

        /// <summary>
        /// Signed shortest angular difference theta1 - theta2 in degrees, found by mapping both
        /// angles into (-180, 180). For example, (10, 350) gives +20 and (170, 190) gives -20.
        /// Negative inputs get 360 added only once.
        /// </summary>
        private static double DeltaBetween(double theta1, double theta2) 
        {
            if (theta1 < 0.0) theta1 += 360.0;
            if (theta2 < 0.0) theta2 += 360.0;
            double x = theta1 < 180.0 ? theta1 : theta1 - 360.0;
            double y = theta2 < 180.0 ? theta2 : theta2 - 360.0;
            double delta = 0.0;
            if (Math.Sign(x) == Math.Sign(y)) 
            {
                delta = x - y;
            } 
            else 
            {
                if (x == 0.0) 
                {
                    delta = -y;
                } 
                else if (y == 0) 
                {
                    delta = x;
                } 
                else 
                {
                    // Angles on opposite sides of zero: the sum of magnitudes is the distance
                    // through 0, and when it exceeds 180 it is folded to the other way round.
                    delta = Math.Abs(x) + Math.Abs(y);
                    int distSign = 1;
                    if (y > x) distSign = -1;
                    if (delta > 180.0) 
                    {
                        delta -= 360.0;
                    }
                    delta *= distSign;
                }
            }
            return delta;
        }
        
        /// <summary>
        /// Clock angle of a point about the control centre, with y flipped to point up. Straight up
        /// is 0, right is near 90, down is 180, and up-left at (-10, 10) gives atan(-1) = -45,
        /// which is moved to 315.
        /// </summary>
        private double CalculatePointerThetaInDegrees(Point pt) 
        {
            double x = pt.X - ActualWidth/2.0;
            double y = ActualHeight/2.0 - pt.Y;
            // A component this close to zero is set to its sign, or to 1 when exactly zero, so the
            // division never divides by zero.
            if (Math.Abs(x) < offlimits) x = offlimits*Math.Sign(x) == 0.0 ? 1.0 : Math.Sign(x);
            if (Math.Abs(y) < offlimits) y = offlimits*Math.Sign(y) == 0.0 ? 1.0 : Math.Sign(y);
            double theta = Math.Atan(x/y);
            // Atan only covers the upper half, so points below the centre are turned half a turn.
            if (y < 0.0) theta += Math.PI;
            double thetaInDegrees = theta*180.0/Math.PI;
            if (thetaInDegrees < 0.0) thetaInDegrees += 360.0;
            return thetaInDegrees;
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e) 
        {
            base.OnMouseLeftButtonUp(e);
            // Only a drag that began on the dial holds capture.
            if (IsEnabled && IsMouseCaptured) 
            {
                // The mouse-up state makes the frame handler detach once the dial has settled on
                // _snapTheta.
                BeginAnimation(_snapTheta, RotationState.MouseUpAnimatingToSnapAngle);
                ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// Resets spring timing: prevTime, starting velocity, and a new stopwatch read by each
        /// frame.
        /// </summary>
        private void BeginAnimation(double desiredTheta, RotationState rotationState) 
        {
            _desiredTheta = desiredTheta;
            _rotationState = rotationState;
            prevTime = TimeSpan.Zero;
            angularVelocity = 0.1f;
            stopwatch = new Stopwatch();
            stopwatch.Start();
        }

        /// <summary>
        /// Sets target and state but stops timing.
        /// </summary>
        private void StopAnimation(double desiredTheta, RotationState rotationState) 
        {
            _desiredTheta = desiredTheta;
            _rotationState = rotationState;
            stopwatch = null;
        }

        protected override void OnMouseMove(MouseEventArgs e) 
        {
            base.OnMouseMove(e);

            if (IsEnabled && IsMouseCaptured) 
            {
                // Keeps the angle from before this move; both branches below build on it.
                double theta = _snapTheta;

                // to know how many degrees the user movies on each mouse move, we subtract the previous pointer theta
                // from the new theta---the dial may then be rotated by that ammount
                double thetaInDegrees = CalculatePointerThetaInDegrees(e.GetPosition(this));
                _pointerSnapTheta = thetaInDegrees - (thetaInDegrees % SnapAngle);  // next lowest snap angle to pointer
                // Signed deviation of the pointer from its nearest snap angle. With SnapAngle 30,
                // a pointer at 50 snaps to 60 with deviation -10.
                double pointerAngleDev = thetaInDegrees % SnapAngle;
                if ((thetaInDegrees % SnapAngle) > SnapAngle/2.0) 
                {  // round up to nearest snap angle
                    _pointerSnapTheta = (_pointerSnapTheta + SnapAngle) == 360.0 ? 0.0 : (_pointerSnapTheta + SnapAngle);
                    pointerAngleDev -= SnapAngle;
                }
                if (!SnapToSnapAngle) _pointerSnapTheta = thetaInDegrees;
                double pointerDelta = DeltaBetween(_pointerSnapTheta, _snapTheta);
                // Change since the last event. For example, with the dial at 90 grabbed at snap
                // 30, the stored offset is -60; moving to snap 60 gives -30, so 30 is applied,
                // _snapTheta becomes 120, and the offset stays -60.
                double thetaDeltaToApply = pointerDelta - _prevTheta2PointerDelta;
                _snapTheta = AddDeltaToTheta(_snapTheta, thetaDeltaToApply);

                // Within a third of a snap angle the pointer counts as on it.
                if (SnapToSnapAngle && (Math.Abs(pointerAngleDev) < SnapAngle/3.0)) 
                {  // pointer is close to a snap angle
                    if (_rotationState == RotationState.SnappedToPointer || _rotationState == RotationState.AnimatingToPointer) 
                    {
                        BeginAnimation(_snapTheta, RotationState.AnimatingToSnapAngle);
                    } 
                    else if (CursorAttractsNearestSnap && _rotationState != RotationState.AnimatingToSnapAngle) 
                    {
                        // Nudges the dial toward the pointer by log10(|dev|+1) degrees, so a
                        // deviation of 9 moves it 1 degree.
                        _desiredTheta = theta + (Math.Log10(Math.Abs(pointerAngleDev)+1.0)*Math.Sign(pointerAngleDev));
                    }
                } 
                else 
                {  // pointer is away from snap angle
                    // Away from a snap the dial follows the pointer, plus the deviation when
                    // attraction is on.
                    theta = AddDeltaToTheta(theta, thetaDeltaToApply + (CursorAttractsNearestSnap && SnapToSnapAngle ? pointerAngleDev : 0.0));
                    if (_rotationState == RotationState.SnappedToSnapAngle || _rotationState == RotationState.AnimatingToSnapAngle) 
                    {
                        BeginAnimation(theta, RotationState.AnimatingToPointer);
                    } 
                    else 
                    {
                        _desiredTheta = theta;
                    }
                }

                // Stored for the next move; after clamping it can differ from the offset used
                // above.
                _prevTheta2PointerDelta = DeltaBetween(_pointerSnapTheta, _snapTheta);
            }
        }

        /// <summary>
        /// Adds delta and wraps the result into [0, 360). When constrained, an angle outside the
        /// arc from CounterClockwiseMostAngle clockwise to ClockwiseMostAngle is clamped to the
        /// nearer limit. Equal limits, including the defaults of 0 and 0, clamp nothing.
        /// </summary>
        private double AddDeltaToTheta(double theta, double delta) 
        {
            double newTheta = theta + delta;
            newTheta %= 360.0;
            while (newTheta < 0.0) newTheta += 360.0;

            if (RotationIsConstrained) 
            {
                double ccMost = CounterClockwiseMostAngle;
                ccMost %= 360.0;
                while (ccMost < 0.0) ccMost += 360.0;
                double cMost = ClockwiseMostAngle;
                cMost %= 360.0;
                while (cMost < 0.0) cMost += 360.0;
                // The first case handles an arc shorter than half a turn, and the second handles
                // the allowed arc being the long way round. For example, with limits 300 and 60,
                // the angle 90 is 150 past 300 but only 30 past 60, so it becomes 60.
                if ((DeltaBetween(ccMost, cMost) < 0.0 && (DeltaBetween(newTheta, ccMost) < 0.0 || DeltaBetween(newTheta, cMost) > 0.0)) ||
                    (DeltaBetween(ccMost, cMost) > 0.0 && DeltaBetween(newTheta, ccMost) < 0.0 && DeltaBetween(newTheta, cMost) > 0.0)) 
                {
                    if (Math.Abs(DeltaBetween(newTheta, ccMost)) < Math.Abs(DeltaBetween(newTheta, cMost))) 
                    {
                        newTheta = ccMost;
                    } 
                    else 
                    {
                        newTheta = cMost;
                    }
                }
            }
            return newTheta;
        }

        /*
         * Rendering is called for every frame drwan. The change of theta from the
         * displayed theta, Angle, and the desired theta, _desiredTheta, is the
         * exterior force. The damping of velocity is the internal force/damper.
         * 
         * a = -kx - cv; k = spring constant, c = damping coeff, v = velocity.
         */
        private TimeSpan prevTime;
        double angularVelocity;
        /// <summary>
        /// Runs every frame while hooked; setting Angle here also updates SnapValue and the dial
        /// transform.
        /// </summary>
        void CompositionTarget_Rendering(object sender, System.EventArgs e) 
        {  // apply spring force/damper force
            // The spring runs only when both animation and snapping are on; otherwise the else
            // branch jumps to the target.
            if (RotationIsAnimated && SnapToSnapAngle &&
                (_rotationState == RotationState.AnimatingToSnapAngle || _rotationState == RotationState.AnimatingToPointer ||
                _rotationState == RotationState.MouseUpAnimatingToSnapAngle)) 
            {
                // Shortest signed displacement from the target, so the spring never winds the long
                // way round.
                double x      = DeltaBetween(Angle, _desiredTheta);

                TimeSpan presentTime = stopwatch.Elapsed;
                double tempDeltaT = (presentTime - prevTime).TotalSeconds;
                // A frame with a negative time step is skipped.
                if (tempDeltaT < 0.0) return;
                prevTime = presentTime;

                // Spring toward the target minus damping of the current velocity.
                double acceleration = (SnapSpringStrength*(-1.0)*x) - (SnapSpringDamping*angularVelocity);
                angularVelocity += acceleration*tempDeltaT;             // v += a*t
                Angle += angularVelocity * tempDeltaT + 0.5 * acceleration * tempDeltaT * tempDeltaT;
                // Treated as settled once speed drops below 0.01 degrees per second; the dial is
                // then placed exactly on the target.
                if (Math.Abs(angularVelocity) < 10.0E-3f/*snap*/) 
                {
                    Angle = _desiredTheta;
                    if (_rotationState == RotationState.MouseUpAnimatingToSnapAngle) 
                    {
                        CompositionTarget.Rendering -= CompositionTarget_Rendering;
                    }
                    _rotationState = RotationState.SnappedToSnapAngle;
                    stopwatch = null;
                    // Raised each time a spring animation settles, during a drag as well as after
                    // release.
                    this.RaiseEvent(new RoutedPropertyChangedEventArgs<double>(0.0, Angle, DialFinishedEvent));
                }
            } 
            else 
            {
                // Without the spring the dial follows the target every frame, and detaches only
                // after release.
                Angle = _desiredTheta;
                if (_rotationState == RotationState.MouseUpAnimatingToSnapAngle) 
                {
                    CompositionTarget.Rendering -= CompositionTarget_Rendering;
                    _rotationState = RotationState.SnappedToSnapAngle;
                    stopwatch = null;
                }
            }
        }
    }
}
