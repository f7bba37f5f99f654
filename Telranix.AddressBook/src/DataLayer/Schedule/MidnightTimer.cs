using System;
using System.Threading;

namespace Telranix.AddressBook.DataLayer.Schedule
{
    /// <summary>
    /// Raises TimeReached at each local midnight between Start and Stop.
    /// </summary>
    internal class MidnightTimer
    {
        public event TimeReachedEventHandler TimeReached;

        Timer _timer;
        DateTime _nextMidnight;

        public void Start()
        {
            Stop();
            _nextMidnight = DateTime.Today.AddDays(1);
            _timer = new Timer(new TimerCallback(OnTimer), null, DueTime(), Timeout.InfiniteTimeSpan);
        }

        public void Stop()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
        }

        TimeSpan DueTime()
        {
            TimeSpan due = _nextMidnight - DateTime.Now;
            return due < TimeSpan.Zero ? TimeSpan.Zero : due;
        }

        void OnTimer(object state)
        {
            DateTime reached = _nextMidnight;
            // The next midnight is counted from the one just reached, so a timer that fires a
            // little early does not fire twice for the same night.
            _nextMidnight = reached.AddDays(1);
            Timer timer = _timer;
            if (timer != null)
            {
                timer.Change(DueTime(), Timeout.InfiniteTimeSpan);
            }

            TimeReachedEventHandler handler = TimeReached;
            if (handler != null)
            {
                handler(reached);
            }
        }
    }
}
