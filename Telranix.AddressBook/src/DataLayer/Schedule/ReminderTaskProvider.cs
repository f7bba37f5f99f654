using System;
using System.Collections.Generic;
using Telranix.AddressBook;
using Telranix.AddressBook.DataLayer.BusinessObject;
using Telranix.AddressBook.DataLayer.DataObject;

namespace Telranix.AddressBook.DataLayer.Schedule
{
    /// <summary>
    /// Gives the scheduler one ReminderTask per reminder whose schedule falls on or before today.
    /// The DAOs must be wired (DataObjectManager.Initialize) before the tasks are read.
    /// </summary>
    public class ReminderTaskProvider : ITaskProvider
    {
        public List<ITask> Tasks
        {
            get
            {
                List<ITask> tasks = new List<ITask>();
                foreach (ReminderEvent re in ContactEventReminderDao.GetRemindersTillDate(DateTime.Now))
                {
                    tasks.Add(new ReminderTask(re));
                }
                return tasks;
            }
        }

        /// <summary>
        /// The scheduler's reminder tasks that are not running are replaced by the ones read again
        /// from the database; a reminder that is running stays and is not added a second time.
        /// </summary>
        public void SynchronizeTasks(List<ITask> schedulerTasks, List<ITask> schedulerRunningTasks)
        {
            schedulerTasks.RemoveAll(delegate(ITask task)
            {
                return task is ReminderTask && !schedulerRunningTasks.Contains(task);
            });

            foreach (ReminderTask task in Tasks)
            {
                if (!IsRunning(task.Reminder, schedulerRunningTasks))
                {
                    schedulerTasks.Add(task);
                }
            }
        }

        static bool IsRunning(ReminderEvent re, List<ITask> schedulerRunningTasks)
        {
            foreach (ITask task in schedulerRunningTasks)
            {
                ReminderTask reminderTask = task as ReminderTask;
                if (reminderTask != null && reminderTask.Reminder.GUID == re.GUID)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
