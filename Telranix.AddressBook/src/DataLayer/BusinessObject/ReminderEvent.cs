/*
 * Holds one contact reminder: its database IDs, event date, optional reminder time, days in
 * advance, repeat count and snooze settings, plus the Trigger derived from them. GenerateTrigger
 * turns the date fields into a monthly Trigger, which ScheduleDao reads through the Trigger
 * property to serialize. IDs of -1 mean not yet stored. The GUID may be set only while it is
 * empty, and ResetGUID clears it for a new assignment.
 */
using System;
using System.Data.SqlTypes;
using Telranix.AddressBook.CommonUtil;

namespace Telranix.AddressBook.DataLayer.BusinessObject
{
    public class ReminderEvent
    {
        private int _reminderEventID = -1;
        private int _contactID = -1;
        /// <summary>
        /// -1 marks a schedule not yet stored: ScheduleDao.Insert requires -1 and sets the new ID,
        /// and Delete sets it back to -1.
        /// </summary>
        private int _scheduleID = -1;
        private object _targetObj;
        private string _eventType;
        private bool _inSnoozing;
        private TimeSpan _snoozeInterval = TimeSpan.FromMinutes(15);
        private TimeSpan _fallInSnoozingTime;
        private TimeSpan _inAdvanceDays = TimeSpan.Zero;
        private DateTime? _eventDate = null;
        private DateTime? _remindTime = null;
        /// <summary>
        /// -1 is the default; GenerateTrigger skips its RemainingTimes adjustment when RepeatTimes
        /// is -1.
        /// </summary>
        private int _repeatTimes = -1;
        private Trigger _trigger = null;
        private Guid _GUID;

        public ReminderEvent()
        {
        }

        public ReminderEvent(string eventType)
        {
            _eventType = eventType;
        }

        public int ReminderEventID
        {
            get
            {
                return _reminderEventID;
            }
            set
            {
                _reminderEventID = value;
            }
        }

        public int ContactID
        {
            get
            {
                return _contactID;
            }

            set
            {
                _contactID = value;
            }
        }

        public int ScheduleID
        {
            get
            {
                return _scheduleID;
            }

            set
            {
                _scheduleID = value;
            }
        }

        public object TargetObj
        {
            get
            {
                return _targetObj;
            }

            set
            {
                _targetObj = value;
            }
        }

        public string EventType
        {
            get
            {
                return _eventType;
            }

            set
            {
                _eventType = value;
            }
        }

        public bool InSnoozing
        {
            get
            {
                return _inSnoozing;
            }
            set
            {
                _inSnoozing = value;
            }
        }

        public TimeSpan FallInSnoozingTime
        {
            get
            {
                return _fallInSnoozingTime;
            }
            set
            {
                _fallInSnoozingTime = value;
            }
        }

        public TimeSpan SnoozeInterval
        {
            get
            {
                return _snoozeInterval;
            }
            set
            {
                _snoozeInterval = value;
            }
        }

        public TimeSpan InAdvanceDays
        {
            get
            {
                return _inAdvanceDays;
            }
            set
            {
                _inAdvanceDays = value;
            }
        }

        public DateTime? EventDate
        {
            get
            {
                return _eventDate;
            }
            set
            {
                _eventDate = value;
            }
        }

        public DateTime? RemindTime
        {
            set
            {
                _remindTime = value;
            }
            get
            {
                return _remindTime;
            }
        }

        public int RepeatTimes
        {
            get
            {
                return _repeatTimes;
            }
            set
            {
                _repeatTimes = value;
            }
        }

        /// <summary>
        /// Must run while no trigger is set. With a null EventDate the assertion fails and the
        /// trigger stays null. The trigger gets the month and day of the advance date (when
        /// InAdvanceDays is nonzero) and of the event date. It fires at RemindTime or, when that is
        /// null, at midnight of EventDate.
        /// </summary>
        public void GenerateTrigger()
        {
            ErrorAssert.IsTrue(_trigger == null, "trigger must be null when calling GenerateTrigger()");
            if (EventDate == null)
            {
                ErrorAssert.NotNull(_eventDate, "event date must not be null");
                _trigger = null;
                return;
            }
            Trigger.MonthlyTriggerData monthlyTriggerData = new Trigger.MonthlyTriggerData();
            monthlyTriggerData.IsMonthsDays = true;

            if (InAdvanceDays != TimeSpan.Zero)
            {
                DateTime _getdatetime = (DateTime)EventDate - InAdvanceDays;
                DateTime velTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                // An advance date already before today (velTime, midnight) is moved to today, but
                // only while today is still before EventDate. Example: an event on the 20th with 7
                // days in advance gives the 13th; if today is the 15th, the 15th is used instead.
                if (_getdatetime < velTime)
                {
                    if (velTime < (DateTime)EventDate)
                    {
                        _getdatetime = velTime;
                    }
                }

                monthlyTriggerData.Months.Add(_getdatetime.Month);
                monthlyTriggerData.DaysOfMonth.Add(_getdatetime.Day.ToString());
            }         

            monthlyTriggerData.Months.Add(EventDate.Value.Month);
            monthlyTriggerData.DaysOfMonth.Add(EventDate.Value.Day.ToString());

            DateTime trigOccurWhenTime = RemindTime ?? new DateTime(EventDate.Value.Year, EventDate.Value.Month, EventDate.Value.Day);
            _trigger = new Trigger(monthlyTriggerData, trigOccurWhenTime, RepeatTimes, true);

            // Recomputes the advance date without the today adjustment. It adds one to
            // RemainingTimes when the trigger's OcurrsWhen date equals that month and day in this
            // year or in next year.
            if ((RepeatTimes != -1) && (InAdvanceDays != TimeSpan.Zero))
            {
                DateTime _getdatetime = (DateTime)EventDate - InAdvanceDays;
                if ((_trigger.OcurrsWhen.Value.Date == ComputeDate(DateTime.Now.Year, _getdatetime.Month, _getdatetime.Day)) ||
                    (_trigger.OcurrsWhen.Value.Date == ComputeDate(DateTime.Now.Year + 1, _getdatetime.Month, _getdatetime.Day)))
                {
                    _trigger.RemainingTimes = _trigger.RemainingTimes + 1;
                }
            }
        }

        /// <summary>
        /// Builds a date, pulling day back to the month's last day. Day 31 in a 30-day month
        /// becomes 30, and day 29 in February of a non-leap year becomes 28.
        /// </summary>
        private DateTime ComputeDate(int year, int month, int day)
        {
            int trigDay = day;

            if (trigDay > DateTime.DaysInMonth(year, month))
            {
                trigDay = DateTime.DaysInMonth(year, month);
            }

            return new DateTime(year, month, trigDay);
        }


        /// <summary>
        /// The getter asserts that a trigger exists, so GenerateTrigger or the setter must be
        /// called first. Setting null lets GenerateTrigger run again.
        /// </summary>
        public Trigger Trigger
        {
            get
            {
                ErrorAssert.NotNull(_trigger, "");
                return _trigger;
            }
            set
            {
                _trigger = value;
            }
        }

        /// <summary>
        /// Compares only these six values and ignores the IDs, GUID, snooze state, target object
        /// and trigger. other must not be null, since its properties are read directly.
        /// </summary>
        public bool BusinessValueEquals(ReminderEvent other)
        {
            if (EventDate != other.EventDate
                || EventType != other.EventType
                || InAdvanceDays != other.InAdvanceDays
                || RemindTime != other.RemindTime
                || RepeatTimes != other.RepeatTimes
                || SnoozeInterval != other.SnoozeInterval)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The setter asserts that the GUID is still empty, so it can be assigned only once until
        /// ResetGUID runs. The getter asserts that a GUID has been assigned.
        /// </summary>
        public Guid GUID
        {
            set
            {
                ErrorAssert.IsTrue(Guid.Empty == this._GUID, "set _GUID == Guid.Empty");
                this._GUID = value;
            }
            get
            {
                ErrorAssert.IsTrue((Guid.Empty != this._GUID), "get _GUID == Guid.Empty");
                return _GUID;
            }
        }

        public void ResetGUID()
        {
            this._GUID = Guid.Empty;
        }
    }
}
