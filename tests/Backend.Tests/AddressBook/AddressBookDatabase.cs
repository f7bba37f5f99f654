using System;
using System.IO;
using Telranix.AddressBook.DataLayer;
using Telranix.AddressBook.DataLayer.BusinessObject;
using Telranix.AddressBook.DataLayer.DataObject;
using Xunit;

namespace Backend.Tests.AddressBook
{
    /// <summary>
    /// One address book database for the whole collection, at the path Configuration names, with
    /// LocalApplicationData pointed at a temporary folder. DataObjectManager.Initialize runs once:
    /// each call subscribes the reminder handlers again.
    /// </summary>
    public sealed class AddressBookDatabase : IDisposable
    {
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "addressbook-" + Guid.NewGuid().ToString("N"));

        public AddressBookDatabase()
        {
            Directory.CreateDirectory(Folder);
            string fileName = InDataFolder(() => Configuration.AddressBookDBFileName);
            DataObjectManager.Initialize(new Db(new SqlCeDbImp(new SqlCeDbImp.ConnectionInfo(fileName, string.Empty))));
        }

        /// <summary>Runs a call that reads Configuration with LocalApplicationData in the temporary folder.</summary>
        public T InDataFolder<T>(Func<T> call)
        {
            string old = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Folder);
            try
            {
                return call();
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", old);
            }
        }

        /// <summary>
        /// Every reminder handler ends with DBModificationNotifyer.DoNotify, a kernel32 named event
        /// (Windows only). On Linux that call throws after the rows are written, and the DAO's catch
        /// then rolls back its already committed transaction, which throws InvalidOperationException.
        /// </summary>
        public static void IgnoringWindowsSignal(Action daoCall)
        {
            try
            {
                daoCall();
            }
            catch (InvalidOperationException) when (!OperatingSystem.IsWindows())
            {
            }
        }

        public static Contact NewContact(string firstName, string lastName)
        {
            Contact contact = new Contact();
            contact.FirstName = firstName;
            contact.LastName = lastName;
            return contact;
        }

        public static Contact Insert(Contact contact)
        {
            IgnoringWindowsSignal(() => ContactDao.Insert(contact));
            return contact;
        }

        public static ReminderEvent Birthday(DateTime date)
        {
            ReminderEvent reminder = new ReminderEvent(Contact.ReminderEventType.BirthDay);
            reminder.EventDate = date;
            return reminder;
        }

        public void Dispose()
        {
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }

    [CollectionDefinition("AddressBook")]
    public class AddressBookCollection : ICollectionFixture<AddressBookDatabase>
    {
    }
}
