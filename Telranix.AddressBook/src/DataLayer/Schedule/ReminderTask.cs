using System;
using System.Windows;
using CommonUtilLibrary.UI;
using Telranix.AddressBook.DataLayer.BusinessObject;
using Telranix.AddressBook.DataLayer.DataObject;

namespace Telranix.AddressBook.DataLayer.Schedule
{
    /// <summary>
    /// One due reminder. It is shown to the user; on completion its trigger moves to the next time
    /// and the schedule is stored, or the reminder is deleted when its repeats are used up.
    /// </summary>
    public class ReminderTask : ITask
    {
        ReminderEvent _reminder;

        public ReminderTask(ReminderEvent reminder)
        {
            _reminder = reminder;
        }

        public ReminderEvent Reminder
        {
            get { return _reminder; }
        }

        /// <summary>
        /// A reminder has no silent work; the scheduler calls DoInteractively for it.
        /// </summary>
        public bool DoSilent()
        {
            return true;
        }

        /// <summary>
        /// The message box is a WPF window, so it is shown on the thread of the host application
        /// (ReminderApp); the scheduler hears of the end through deleg once the box is closed.
        /// </summary>
        public bool DoInteractively(Scheduler.UserInteractiveTaskCompleteDelegate deleg)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(delegate
            {
                StyleMessageBox.Show(Message, _reminder.EventType);
                deleg(this, true);
            }));
            return true;
        }

        public void OnTaskComplete()
        {
            _reminder.Trigger.UpdateNextTime();
            if (HasNextTime)
            {
                ContactEventReminderDao.UpdateScheduleForReminderEvent(_reminder);
            }
            else
            {
                ContactEventReminderDao.DeleteReminderEvent(_reminder);
            }
        }

        public Telranix.AddressBook.DataLayer.BusinessObject.Trigger Trigger
        {
            get { return _reminder.Trigger; }
        }

        /// <summary>
        /// RemainingTimes counts the occurrences left, the pending one included; -1 has no limit.
        /// </summary>
        public bool HasNextTime
        {
            get { return _reminder.Trigger.RemainingTimes != 0; }
        }

        public bool IsUserInteractiveDo
        {
            get { return true; }
        }

        string Message
        {
            get
            {
                Contact contact = _reminder.TargetObj as Contact;
                string name = contact == null ? "" : (contact.FirstName + " " + contact.LastName).Trim();
                return _reminder.EventType + ": " + name + ", " + _reminder.EventDate.Value.ToString("M");
            }
        }
    }
}
