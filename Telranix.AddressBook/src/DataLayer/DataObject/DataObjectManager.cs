/*
 * Points ContactDao, ContactEventReminderDao and ScheduleDao at one shared Db, after calling
 * ContactEventReminderDao.Initialize.
 */
using Telranix.AddressBook.DataLayer.Helper;

namespace Telranix.AddressBook.DataLayer.DataObject
{
    public static class DataObjectManager
    {
        public static void Initialize(Db db)
        {
            ContactEventReminderDao.Initialize();
            ContactDao.CurrentDb = db;
            ContactEventReminderDao.CurrentDb = db;
            ScheduleDao.CurrentDb = db;
        }
    }
}
