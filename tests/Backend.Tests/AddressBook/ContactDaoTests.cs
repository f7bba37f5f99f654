using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using Telranix.AddressBook;
using Telranix.AddressBook.DataLayer;
using Telranix.AddressBook.DataLayer.BusinessObject;
using Telranix.AddressBook.DataLayer.DataObject;
using Telranix.AddressBook.DataLayer.Exceptions;
using Telranix.AddressBook.Import;
using Xunit;
using static Backend.Tests.AddressBook.AddressBookDatabase;

namespace Backend.Tests.AddressBook
{
    [Collection("AddressBook")]
    public class ContactDaoTests
    {
        readonly AddressBookDatabase _db;

        public ContactDaoTests(AddressBookDatabase db)
        {
            _db = db;
        }

        [Fact]
        public void BirthdayReminder_FollowsTheContactThroughInsertUpdateAndDelete()
        {
            Contact contact = NewContact("Ann", "Follow");
            contact.ReminderEvents.Add(Birthday(new DateTime(1990, 3, 15)));
            Insert(contact);

            ReminderEvent stored = Assert.Single(ContactDao.SelectContactByID(contact.ContactID).ReminderEvents);
            Assert.Equal(Contact.ReminderEventType.BirthDay, stored.EventType);
            Assert.Equal(new DateTime(1990, 3, 15), stored.EventDate);
            Assert.Equal((3, 15), (stored.Trigger.OcurrsWhen.Value.Month, stored.Trigger.OcurrsWhen.Value.Day));

            Contact changed = ContactDao.SelectContactByID(contact.ContactID);
            changed.ReminderEvents[0].EventDate = new DateTime(1990, 7, 4);
            IgnoringWindowsSignal(() => ContactDao.Update(changed));

            ReminderEvent moved = Assert.Single(ContactDao.SelectContactByID(contact.ContactID).ReminderEvents);
            Assert.Equal(stored.ReminderEventID, moved.ReminderEventID);
            Assert.Equal((7, 4), (moved.Trigger.OcurrsWhen.Value.Month, moved.Trigger.OcurrsWhen.Value.Day));

            Contact deleted = ContactDao.SelectContactByID(contact.ContactID);
            IgnoringWindowsSignal(() => ContactDao.Delete(deleted));

            Assert.DoesNotContain(ContactDao.GetAllContacts(), c => c.ContactID == contact.ContactID);
            // A schedule or reminder row left behind would fail inside GetRemindersTillDate.
            Assert.DoesNotContain(ContactEventReminderDao.GetRemindersTillDate(DateTime.Today.AddYears(2)),
                r => r.ContactID == contact.ContactID);
        }

        [Fact]
        public void BatchInsert_StoresTheRemindersOfTheInsertedContacts()
        {
            Contact withReminder = NewContact("Batch", "First");
            withReminder.ReminderEvents.Add(Birthday(new DateTime(1985, 5, 20)));
            Contact plain = NewContact("Batch", "Second");
            TaskProgressInfo progress = new TaskProgressInfo();

            IgnoringWindowsSignal(() => ContactDao.BatchInsert(new List<Contact> { withReminder, plain }, progress));

            Assert.Equal(1.0, progress.Progress);
            Assert.Equal(withReminder.ContactID + 1, plain.ContactID);
            ReminderEvent stored = Assert.Single(ContactDao.SelectContactByID(withReminder.ContactID).ReminderEvents);
            Assert.Equal(new DateTime(1985, 5, 20), stored.EventDate);
        }

        [Fact]
        public void SortAndFilter_FindTheSearchTextInTheGivenFieldsInSortOrder()
        {
            string tag = "Q" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Contact leeAdam = NewContact("Adam", "Lee");
            leeAdam.City = "Old " + tag;
            Contact leeZoe = NewContact("Zoe", "Lee");
            leeZoe.City = tag;
            Contact kimBert = NewContact("Bert", "Kim");
            kimBert.City = tag + " Town";
            Contact amesDan = NewContact("Dan", "Ames");
            amesDan.Notes = "met in " + tag;
            Contact notSearched = NewContact("Eve", "Ames " + tag);
            foreach (Contact c in new[] { leeAdam, leeZoe, kimBert, amesDan, notSearched })
                Insert(c);

            var order = new List<KeyValuePair<string, ListSortDirection>>
            {
                new KeyValuePair<string, ListSortDirection>("LastName", ListSortDirection.Ascending),
                new KeyValuePair<string, ListSortDirection>("FirstName", ListSortDirection.Descending),
            };
            int selected;
            ContactList found = ContactDao.GetContactsSortFilterBy(order, tag, new List<string> { "City", "Notes" },
                kimBert.ContactID, out selected);

            Assert.Equal(new[] { amesDan.ContactID, kimBert.ContactID, leeZoe.ContactID, leeAdam.ContactID },
                found.Select(c => c.ContactID));
            Assert.Equal(1, selected);

            ContactList all = ContactDao.GetContactsSortBy(order, leeZoe.ContactID, out selected);
            Assert.Equal(leeZoe.ContactID, all[selected].ContactID);
            Assert.Equal(new[] { amesDan.ContactID, notSearched.ContactID, kimBert.ContactID, leeZoe.ContactID, leeAdam.ContactID },
                all.Select(c => c.ContactID).Where(id => new[] { leeAdam, leeZoe, kimBert, amesDan, notSearched }.Any(c => c.ContactID == id)));
        }

        [Fact]
        public void TextSortsAndMatchesWithoutRegardToCase_AsSqlServerCompactDoes()
        {
            string tag = "C" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Contact carter = Insert(NewContact(tag, "carter"));
            Contact baker = Insert(NewContact(tag, "Baker"));
            Contact adams = Insert(NewContact(tag, "adams"));
            Contact eclair = Insert(NewContact(tag + "\u00c9", "\u00e9clair"));

            var byLastName = new List<KeyValuePair<string, ListSortDirection>>
            {
                new KeyValuePair<string, ListSortDirection>("LastName", ListSortDirection.Ascending),
            };
            int selected;
            ContactList sorted = ContactDao.GetContactsSortFilterBy(byLastName, tag.ToLowerInvariant(),
                new List<string> { "FirstName" }, adams.ContactID, out selected);
            Assert.Equal(new[] { "adams", "Baker", "carter", "\u00e9clair" }, sorted.Select(c => c.LastName));
            ContactList accented = ContactDao.GetContactsSortFilterBy(byLastName, "\u00e9", new List<string> { "FirstName" },
                eclair.ContactID, out selected);
            Assert.Equal(eclair.ContactID, Assert.Single(accented).ContactID);
        }

        [Fact]
        public void GetAllData_HasOneColumnPerMailMergeFieldAndOneRowPerContact()
        {
            Contact contact = NewContact("Mia", "Merge");
            contact.OfficePhone = "555-0100";
            contact.Notes = "front desk";
            Insert(contact);

            DataTable table = _db.InDataFolder(() => AddressBookCore.GetAllData());

            Assert.Equal("AddressBook Contacts", table.TableName);
            Assert.Equal(new[] { "Address1", "Address2", "City", "Country", "EmailAddress", "Fax", "FirstName", "LastName",
                                 "MiddleName", "Mobile", "Notes", "OfficePhone", "Phone", "StateProvince", "Title", "ZipPostalCode" },
                table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(ContactDao.GetContactsRecordCount(), table.Rows.Count);
            DataRow row = Assert.Single(table.Rows.Cast<DataRow>(), r => (string)r["LastName"] == "Merge");
            Assert.Equal("555-0100", row["OfficePhone"]);
            Assert.Equal("front desk", row["Notes"]);
        }

        [Fact]
        public void NewDatabaseFile_IsCreatedWithItsTables_AndAMissingFolderFails()
        {
            string file = Path.Combine(_db.Folder, "Fresh.sdf");
            Db fresh = new Db(new SqlCeDbImp(new SqlCeDbImp.ConnectionInfo(file, string.Empty)));
            Assert.True(File.Exists(file));

            Db saved = ContactDao.CurrentDb;
            ContactDao.CurrentDb = fresh;
            try
            {
                Assert.Equal(0, ContactDao.GetContactsRecordCount());
                Assert.Empty(ContactDao.GetAllContacts());
            }
            finally
            {
                ContactDao.CurrentDb = saved;
            }
            // An existing file is opened, not created again.
            new Db(new SqlCeDbImp(new SqlCeDbImp.ConnectionInfo(file, string.Empty)));

            string inMissingFolder = Path.Combine(_db.Folder, "missing", "Contacts.sdf");
            Assert.Throws<DatabaseException>(() => new Db(new SqlCeDbImp(new SqlCeDbImp.ConnectionInfo(inMissingFolder, string.Empty))));
        }
    }
}
