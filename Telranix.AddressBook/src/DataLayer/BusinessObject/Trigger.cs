/*
 * Describes a serializable recurring schedule and works out when it next occurs. The public
 * constructor builds a monthly schedule from a MonthlyTriggerData, which holds parallel lists of
 * months and day strings. It then calls UpdateNextTime, which passes each month/day pair through
 * ComputeNextTimeMonthly to set OcurrsWhen. RemainingTimes is a countdown shared by the
 * constructor and UpdateNextTime: each computation takes one off, and -1 is never counted down.
 * Only Monthly recurrence with IsMonthsDays set is computed; for any other combination
 * UpdateNextTime leaves OcurrsWhen and RemainingTimes as they were.
 */
using System;
using System.Collections.Generic;
using System.Security.AccessControl;

using Telranix.AddressBook.CommonUtil;


namespace Telranix.AddressBook.DataLayer.BusinessObject
{
    [Serializable]
    public class Trigger
    {
        /// <summary>
        /// Only Monthly is acted on when the next time is computed; the other values can be stored
        /// in Recurs, but UpdateNextTime computes nothing for them.
        /// </summary>
        public enum RecursEnum
        {
            onlyOnce,
            Daily,
            Weekly,
            Monthly
        }

        /// <summary>
        /// Parameterless and private, so outside code can only build a Trigger through the monthly
        /// constructor.
        /// </summary>
        private Trigger()
        {
        }

        /// <summary>
        /// repeatTimes must be positive or -1, which is checked before any state depends on it.
        /// monthlyData must not be null, because UpdateNextTime reads it at once. includeToday lets
        /// an entry dated today count even if its clock time has already passed.
        /// </summary>
        public Trigger(MonthlyTriggerData monthlyData, DateTime startTime, int repeatTimes, bool includeToday)
        {
			StartDateTime = null;
            EndDateTime = null;
            MonthlyData = monthlyData;
            Recurs = RecursEnum.Monthly;
            ErrorAssert.IsTrue(repeatTimes > 0 || repeatTimes == -1, "repeatTimes > 0 || repeatTimes == -1");
            RemainingTimes = repeatTimes;
            StartTime = startTime;
            UpdateNextTime(includeToday);

            // UpdateNextTime counts this first computation as one use, and the increment gives it
            // back. With repeatTimes 3 the counter drops to 2 and returns to 3, so construction
            // uses up nothing.
            if (RemainingTimes != -1)
                ++RemainingTimes;
        }


        #region public propertiess
        /// <summary>
        /// Gets or sets the Recurs for this task.
        /// </summary>
        public RecursEnum Recurs
        {
            get
            {
                return _recurs;
            }
            set
            {
                _recurs = value;
            }
        }

        /// <summary>
        /// Gets or sets the Remaining Times for this task.
        /// </summary>
        public int RemainingTimes
        {
            get
            {
                return _remainingTimes;
            }
            set
            {
                _remainingTimes = value;
            }
        }

        /// <summary>
        /// Gets or sets the Start Time for this task.
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                return _startTime;
            }
            set
            {
                _startTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the Start Time for this task.
        /// </summary>
        public DateTime? StartDateTime
        {
            get
            {
                return _startDateTime;
            }
            set
            {
                _startDateTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the end Time for this task.
        /// </summary>
        public DateTime? EndDateTime
        {
            get
            {
                return _endDateTime;
            }
            set
            {
                _endDateTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the occurrence Time for current task for this task.
        /// Will be recursively calculated by Start Time, end Time and pattern.
        /// </summary>
        public DateTime? OcurrsWhen
        {
            get
            {
                return _occursWhen;
            }
            set
            {
                _occursWhen = value;
            }
        }

        public MonthlyTriggerData MonthlyData
        {
            get
            {
                return _monthlyData;
            }
            set
            {
                _monthlyData = value;
            }
        }
        #endregion

        /// <summary>
        /// With IsMonthsDays set, Months[i] (1 to 12, or DateTime.DaysInMonth throws) pairs with
        /// DaysOfMonth[i], which is a day number or "last", so both lists need the same length. All
        /// lists start empty, not null. UpdateNextTime does not read WeeksOfMonth, DaysOfWeek or
        /// IsWeeksDays.
        /// </summary>
        [Serializable]
        public class MonthlyTriggerData
        {
            private bool _isMonthsDays;
            private bool _isWeeksDays;
            private List<int> _months = new List<int>();
            private List<string> _daysOfMonth = new List<string>();
            private List<string> _weeksOfMonth = new List<string>();
            private List<string> _daysOfWeek = new List<string>();

            #region public properties
            public bool IsMonthsDays
            {
                get
                {
                    return _isMonthsDays;
                }
                set
                {
                    _isMonthsDays = value;
                }
            }


            public bool IsWeeksDays
            {
                get
                {
                    return _isWeeksDays;
                }
                set
                {
                    _isWeeksDays = value;
                }
            }


            public List<int> Months
            {
                get
                {
                    return _months;
                }
                set
                {
                    _months = value;
                }
            }


            public List<string> DaysOfMonth
            {
                get
                {
                    return _daysOfMonth;
                }
                set
                {
                    _daysOfMonth = value;
                }
            }

            public List<string> WeeksOfMonth
            {
                get
                {
                    return _weeksOfMonth;
                }
                set
                {
                    _weeksOfMonth = value;
                }
            }

            public List<string> DaysOfWeek
            {
                get
                {
                    return _daysOfWeek;
                }
                set
                {
                    _daysOfWeek = value;
                }
            }
            #endregion
        }

        private RecursEnum _recurs;
        private int _remainingTimes;
        private DateTime _startTime;
        private DateTime? _startDateTime;
        private DateTime? _endDateTime;
        private DateTime? _occursWhen;
        private MonthlyTriggerData _monthlyData;

        #region functions in computing the following time
        /// <summary>
        /// Builds the date for one month/day pair in the given year, taking hour, minute and second
        /// from StartTime and ignoring its date. "last", in any case, means the month's final day.
        /// A larger number is clamped, so "31" in February gives 28, or 29 in a leap year. A
        /// non-numeric string makes Convert.ToInt32 throw FormatException.
        /// </summary>
        private DateTime ComputeNextTimeMonthly(int year, int month, string sday)
        {
            int day;
            if (sday.ToLower() == "last")
            {
                day = DateTime.DaysInMonth(year, month);
            }
            else
            {
                day = Convert.ToInt32(sday);

                // for feb
                if (day > DateTime.DaysInMonth(year, month))
                    day = DateTime.DaysInMonth(year, month);
            }

            return new DateTime(year, month, day, StartTime.Hour, StartTime.Minute, StartTime.Second);
        }

        /// <summary>
        /// Passes includeToday as false, so an entry dated today whose time has passed rolls on to
        /// a later one; one more use is taken from RemainingTimes.
        /// </summary>
        public void UpdateNextTime()
        {
            UpdateNextTime(false);
        }

        // include today or PassBy
        private void UpdateNextTime(bool includeToday)
        {
            // Scans entries in list order and keeps the first whose time this year is still ahead,
            // which is not necessarily the earliest. Example: Months {3, 9}, days {"15", "last"},
            // now 1 June: 15 March has passed and 30 September is ahead, so OcurrsWhen becomes 30
            // September at StartTime's clock time.
            if (Recurs == RecursEnum.Monthly && MonthlyData.IsMonthsDays)
            {
                // type 1
                int i = 0;
                for (; i < MonthlyData.Months.Count; ++i)
                {
                    DateTime time = ComputeNextTimeMonthly(DateTime.Now.Year, MonthlyData.Months[i], MonthlyData.DaysOfMonth[i]);

					if (DateTime.Now < time)
					{
						OcurrsWhen = time;
						break;
					}

                    // menu item doesn't include today
                    if (includeToday)
                    {
                        DateTime today = DateTime.Now;
                        if (today.Date == time.Date)
                        {
                             OcurrsWhen = time;
                             break;
                        }
                    }
                }

                // No entry lies ahead this year, so the first pair is used in the following year;
                // this needs at least one entry. Example: Months {3}, days {"15"}, now 1 June
                // gives 15 March next year.
                if (i == MonthlyData.Months.Count)
                {
                    OcurrsWhen = ComputeNextTimeMonthly(DateTime.Now.Year + 1, MonthlyData.Months[0], MonthlyData.DaysOfMonth[0]);
                }

                // now it's a true counter
                if (-1 != RemainingTimes)
                    --RemainingTimes;
            }
        }
        #endregion
    }
}
