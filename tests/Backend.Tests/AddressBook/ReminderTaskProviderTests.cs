using System;
using System.Collections.Generic;
using System.Linq;
using Telranix.AddressBook.DataLayer.BusinessObject;
using Telranix.AddressBook.DataLayer.DataObject;
using Telranix.AddressBook.DataLayer.Schedule;
using Xunit;
using static Backend.Tests.AddressBook.AddressBookDatabase;

namespace Backend.Tests.AddressBook
{
    [Collection("AddressBook")]
    public class ReminderTaskProviderTests
    {
        public ReminderTaskProviderTests(AddressBookDatabase db)
        {
        }

        static Contact InsertWithBirthdayToday(string lastName, int repeatTimes)
        {
            Contact contact = NewContact("Rita", lastName);
            ReminderEvent birthday = Birthday(DateTime.Today.AddYears(-28));
            birthday.RepeatTimes = repeatTimes;
            contact.ReminderEvents.Add(birthday);
            return Insert(contact);
        }

        static List<ReminderTask> DueTasksOf(Contact contact, List<ITask> tasks)
        {
            return tasks.OfType<ReminderTask>().Where(t => t.Reminder.ContactID == contact.ContactID).ToList();
        }

        [Fact]
        public void DueReminder_IsATask_AndMovesToItsNextTimeOnCompletion()
        {
            Contact contact = InsertWithBirthdayToday("Due", -1);

            ReminderTask task = Assert.Single(DueTasksOf(contact, new ReminderTaskProvider().Tasks));
            Assert.True(task.Trigger.OcurrsWhen <= DateTime.Now);
            Assert.Equal(contact.ContactID, ((Contact)task.Reminder.TargetObj).ContactID);

            task.OnTaskComplete();

            Assert.True(task.HasNextTime);
            Assert.Equal(DateTime.Today.AddYears(1), task.Trigger.OcurrsWhen.Value.Date);
            Assert.Empty(DueTasksOf(contact, new ReminderTaskProvider().Tasks));
            ReminderEvent stored = Assert.Single(ContactDao.SelectContactByID(contact.ContactID).ReminderEvents);
            Assert.Equal(DateTime.Today.AddYears(1), stored.Trigger.OcurrsWhen.Value.Date);
        }

        [Fact]
        public void ReminderWithItsLastRepeat_IsDeletedOnCompletion()
        {
            Contact contact = InsertWithBirthdayToday("Once", 1);
            ReminderTask task = Assert.Single(DueTasksOf(contact, new ReminderTaskProvider().Tasks));

            task.OnTaskComplete();

            Assert.False(task.HasNextTime);
            Assert.Empty(ContactDao.SelectContactByID(contact.ContactID).ReminderEvents);
        }

        [Fact]
        public void Synchronize_KeepsARunningReminder_AndRereadsTheOthers()
        {
            Contact contact = InsertWithBirthdayToday("Sync", -1);
            ReminderTaskProvider provider = new ReminderTaskProvider();
            List<ITask> tasks = provider.Tasks;
            ReminderTask running = Assert.Single(DueTasksOf(contact, tasks));

            provider.SynchronizeTasks(tasks, new List<ITask> { running });
            Assert.Same(running, Assert.Single(DueTasksOf(contact, tasks)));

            provider.SynchronizeTasks(tasks, new List<ITask>());
            ReminderTask reread = Assert.Single(DueTasksOf(contact, tasks));
            Assert.NotSame(running, reread);
            Assert.Equal(running.Reminder.GUID, reread.Reminder.GUID);
        }
    }
}
