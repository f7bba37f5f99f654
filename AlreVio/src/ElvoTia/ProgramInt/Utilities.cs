using System;
using System.Collections.Generic;
using System.Linq;

namespace Utilities
{
    /// <summary>Mean of the values added within the last Window seconds (the display filter of the reference load).</summary>
    public class TimedAverage
    {
        private readonly Queue<(DateTime Time, double Value)> values = new Queue<(DateTime, double)>();
        public TimeSpan Window { get; set; }

        public TimedAverage(TimeSpan window) { Window = window; }

        public double Add(double value, DateTime time)
        {
            lock (values)
            {
                values.Enqueue((time, value));
                while (values.Count > 1 && time - values.Peek().Time > Window) values.Dequeue();
                return values.Average(x => x.Value);
            }
        }

        public void Clear()
        {
            lock (values) values.Clear();
        }
    }
}
