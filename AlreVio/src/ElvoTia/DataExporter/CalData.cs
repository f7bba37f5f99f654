namespace DataExporter
{
    /// <summary>
    /// One calibration point of one meter in one run: the load asked for and the load the reference
    /// measured (both lbf), the meter's reading (its units), how long the step took (s) and the
    /// largest overshoot on the way (% of the smallest UUT capacity).
    /// </summary>
    public class CalData
    {
        public double TargetLoadApplied { get; set; }
        public double ActualLoadApplied { get; set; }
        public double Reading { get; set; }
        public double StepTime { get; set; }
        public double MaxOvershoot { get; set; }
        /// <summary>Seconds the load was held before the reading.</summary>
        public double HoldTime { get; set; }

        public CalData() { }

        public CalData(double targetLoadApplied, double actualLoadApplied, double reading, double stepTime, double maxOvershoot, double holdTime)
        {
            TargetLoadApplied = targetLoadApplied;
            ActualLoadApplied = actualLoadApplied;
            Reading = reading;
            StepTime = stepTime;
            MaxOvershoot = maxOvershoot;
            HoldTime = holdTime;
        }
    }
}
