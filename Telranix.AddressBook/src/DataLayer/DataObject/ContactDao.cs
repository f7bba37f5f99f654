/*
 * Reads and writes rows of the contact table through the shared Db in CurrentDb, which must be set
 * before any method runs. Every write opens a connection, begins a transaction, runs commands
 * built by DbCommandFactory, commits, and only then raises the matching static event; on failure
 * it reports the message, rolls back and rethrows. Reads load a DataTable and pass it to
 * GetContactList, which opens a second connection to load every reminder and schedule row and
 * attach each contact's reminders. Property names from the UI side are mapped to column names by
 * PropertyName2FieldName before any sort or filter query is built.
 */
using System;
using System.Collections.Generic;
using Telranix.AddressBook.CommonUtil;
using Telranix.AddressBook.DataLayer.Helper;
using System.Data;
using Telranix.AddressBook.DataLayer.TableSchema;
using Telranix.AddressBook.DataLayer.BusinessObject;
using Telranix.AddressBook.DataLayer.Exceptions;
using Telranix.AddressBook.Import;
using System.Data.Common;
using System.ComponentModel;
namespace Telranix.AddressBook.DataLayer.DataObject
{
    /// <summary>
    /// The Contact Data Access Object, all methods concerned with retrieving and storing contact
    /// information in a database should be here.
    /// </summary>
    public static class ContactDao
    {
        /// <summary>
        /// Handler shape shared by the three static events below; each receives the Contact just
        /// written. Static events keep their subscribers until those subscribers remove themselves.
        /// </summary>
        public delegate void ContactDaoEventHandler(Contact contact);
        /// <summary>
        /// occurs when a contact insert to database.
        /// </summary>
        public static event ContactDaoEventHandler InsertContactEvent;
        /// <summary>
        /// occurs when a contact updated in database.
        /// </summary>
        public static event ContactDaoEventHandler UpdateContactEvent;
        /// <summary>
        /// occurs when a contact deleted from database.
        /// </summary>
        public static event ContactDaoEventHandler DeleteContactEvent;
        /// <summary>
        /// Shared by all methods; most dereference it without a null check, so calling them before
        /// CurrentDb is set throws NullReferenceException at OpenConnection.
        /// </summary>
        private static Db _currentDb;
        /// <summary>
        /// Plain pass-through with no validation; assigning a new Db affects calls that start
        /// afterwards, and each method reads it afresh when opening its connection.
        /// </summary>
        public static Db CurrentDb
        {
            get
            {
                return _currentDb;
            }
            set
            {
                _currentDb = value;
            }
        }
        /// <summary>
        /// get the number of records in Contact table
        /// </summary>
        /// <returns>0 when empty</returns>
        public static int GetContactsRecordCount()
        {
            try
            {
                // No transaction here: a single scalar read needs none, and the connection is
                // disposed even when the query throws.
                using (DbConnection conn = _currentDb.OpenConnection())
                {
                    using (DbCommand cmd = DbCommandFactory.SelectRecordCount(
                        conn, ContactTableSchema.TableName))
                    {
                        // Convert.ToInt32 copes with whatever boxed numeric type the provider
                        // returns for a count, e.g. a long 42 becomes the int 42.
                        object recordCount = cmd.ExecuteScalar();
                        return Convert.ToInt32(recordCount);
                    }
                }
            }
            catch (Exception ex)
            {
                CSReportError.ReportError(ex.Message);
                throw;
            }
        }
        /// <summary>
        /// Get all the contacts in the database. 
        /// </summary>
        /// <returns></returns>
        public static ContactList GetAllContacts()
        {
            // Only this read and the sort/filter reads check CurrentDb up front; the count and
            // write methods go straight to OpenConnection.
            ErrorAssert.NotNull(_currentDb, "CurrentDb can't be null");
            DataTable dataTable = null;
            using (DbConnection conn = _currentDb.OpenConnection())
            {
                using (DbCommand cmd = DbCommandFactory.SelectAllCommand(
                    conn, ContactTableSchema.TableName))
                {
                    // The table is filled while the connection is open; GetContactList below then
                    // uses a connection of its own.
                    dataTable = CurrentDb.GetDataTable(cmd);
                }
            }
            // The overload without a selection argument is used, so the selected index it computes
            // is thrown away.
            return GetContactList(dataTable);
        }
        /// <summary>
        /// Update a contact in address book's database
        /// </summary>
        /// <param name="contact"></param>
        public static void Update(Contact contact)
        {
            // The whole row is rewritten: GetFieldValueList supplies all sixteen data columns, and
            // the row is found by ContactID, which is not among them.
            using (DbConnection conn = _currentDb.OpenConnection())
            {
                using (DbTransaction t = conn.BeginTransaction(IsolationLevel.ReadCommitted))
                {
                    try
                    {
                        DbCommand command = DbCommandFactory.UpdateByID(
                             conn, ContactTableSchema.TableName,
                            GetFieldValueList(contact),
                            new KeyValuePair<string, int>(ContactTableSchema.ContactIDField.Name,
                            contact.ContactID));
                        command.ExecuteNonQuery();
                        // UpdateContactEvent is raised only after Commit returns, so handlers see
                        // the new values already stored.
                        t.Commit();
                        if (UpdateContactEvent != null)
                            UpdateContactEvent(contact);
                    }
                    catch (Exception ex)
                    {
                        CSReportError.ReportError(ex.Message);
                        t.Rollback();
                        // Callers get UpdateRecordException wrapping the original exception,
                        // unlike Insert and BatchUpdate, which rethrow it unchanged.
                        throw new UpdateRecordException("", ex);
                    }
                }
            }
        }
        /// <summary>
        /// Batch update the contacts,
        /// do the transaction just once to speed up the update
        /// </summary>
        /// <param name="contacts"></param>
        public static void BatchUpdate(IList<Contact> contacts)
        {
            // All rows share one connection and one transaction, so one failing row rolls back
            // every row of the batch. No UpdateContactEvent is raised here, even on success.
            using (DbConnection conn = _currentDb.OpenConnection())
            {
                using (DbTransaction t = conn.BeginTransaction(IsolationLevel.ReadCommitted))
                {
                    try
                    {
                        // Each contact must already carry the ContactID of an existing row; the
                        // statement is keyed on that value.
                        foreach (Contact contact in contacts)
                        {
                            DbCommand command = DbCommandFactory.UpdateByID(
                               conn, ContactTableSchema.TableName,
                              GetFieldValueList(contact),
                              new KeyValuePair<string, int>(ContactTableSchema.ContactIDField.Name,
                              contact.ContactID));
                            command.ExecuteNonQuery();
                        }
                        // An empty list runs no commands and commits an empty transaction.
                        t.Commit();
                    }
                    catch (Exception ex)
                    {
                        CSReportError.ReportError(ex.Message);
                        t.Rollback();
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// Batch insert the contacts, do the transaction just once to speed up the insert
        /// </summary>
        /// <param name="contacts"></param>
        /// <param name="progress"></param>
		public static void BatchInsert(IList<Contact> contacts, TaskProgressInfo progress)
        {
            // Held as double so the division below is floating-point; with int arithmetic, every
            // step before the last would give 0.
            double recordCount = 0;
            using (DbConnection conn = _currentDb.OpenConnection())
            {
                using (DbTransaction t = conn.BeginTransaction(IsolationLevel.ReadCommitted))
                {
                    try
                    {
                        // One ID is fetched for the whole batch and the rest are counted up from
                        // it inside the same transaction, e.g. a first ID of 10 gives three
                        // contacts the IDs 10, 11 and 12.
                        int id = SqlCommandHelper.GetNewID(
                            conn, ContactTableSchema.TableName, ContactTableSchema.ContactIDField.Name);
                        foreach (Contact contact in contacts)
                        {
                            // Every row gets its ID from the key pair rather than from the
                            // contact, so any ContactID the contact held before is ignored.
                            DbCommand command = DbCommandFactory.InsertCommand(conn, ContactTableSchema.TableName
                                , GetFieldValueList(contact), new KeyValuePair<string, int>(ContactTableSchema.ContactIDField.Name, id));
                            command.ExecuteNonQuery();
                            // ContactID is set before Commit; the catch below resets it if a later
                            // row fails.
                            contact.ContactID = id;
                            if (progress != null)
                            {
                                // Progress is the share of rows written, e.g. the second of four
                                // contacts sets 2 / 4 = 0.5. An empty list never reaches this
                                // line, so there is no division by zero.
                                progress.Progress = (++recordCount) / contacts.Count;
                            }
                            id++;
                        }
                        t.Commit();
                        // As in Insert, the events follow the Commit: the reminder handler writes
                        // on connections of its own, which the open transaction would lock out.
                        if (InsertContactEvent != null)
                            foreach (Contact contact in contacts)
                                InsertContactEvent(contact);
                    }
                    catch (Exception ex)
                    {
                        CSReportError.ReportError(ex.Message);
                        t.Rollback();
                        // Every contact in the list is reset to -1, including those not yet
                        // reached, so after a failure none keeps an ID for a row that was rolled
                        // back.
                        foreach (Contact contact in contacts)
                        {
                            contact.ContactID = -1;
                        }
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// Insert a contact to address book's database
        /// </summary>
        /// <param name="contact"></param>
        public static void Insert(Contact contact)
        {
            // Single-row form of BatchInsert: same ID source, same column set, same event after
            // Commit.
            using (DbConnection conn = _currentDb.OpenConnection())
            {
                using (DbTransaction t = conn.BeginTransaction(IsolationLevel.ReadCommitted))
                {
                    try
                    {
                        // The ID is fetched inside the transaction that inserts the row, on the
                        // same connection.
                        int id = SqlCommandHelper.GetNewID(
                            conn, ContactTableSchema.TableName, ContactTableSchema.ContactIDField.Name);
                        DbCommand command = DbCommandFactory.InsertCommand(conn, ContactTableSchema.TableName
                            , GetFieldValueList(contact), new KeyValuePair<string, int>(ContactTableSchema.ContactIDField.Name, id));
                        command.ExecuteNonQuery();
                        t.Commit();
                        // ContactID is assigned only after a successful Commit; on failure the
                        // contact keeps whatever ID it had before the call.
                        contact.ContactID = id;
                        if (InsertContactEvent != null)
                            InsertContactEvent(contact);
                    }
                    catch (Exception ex)
                    {
                        CSReportError.ReportError(ex.Message);
                        t.Rollback();
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// Delete a contact from Address Book's database
        /// </summary>
        /// <param name="contact"></param>
        public static void Delete(Contact contact)
        {
            // Only contact.ContactID is used to find the row; the other fields of the object play
            // no part in the delete.
            using (DbConnection conn = _currentDb.OpenConnection())
            {
                // Unlike the other writes, which use ReadCommitted, the delete runs at
                // Serializable isolation.
                using (DbTransaction t = conn.BeginTransaction(IsolationLevel.Serializable))
                {
                    try
                    {
                        DbCommand command = DbCommandFactory.DeleteByID(conn, ContactTableSchema.TableName, ContactTableSchema.ContactIDField.Name, contact.ContactID);
                        command.ExecuteNonQuery();
                        t.Commit();
                        if (DeleteContactEvent != null)
                            DeleteContactEvent(contact);
                    }
                    catch (Exception ex)
                    {
                        CSReportError.ReportError(ex.Message);
                        t.Rollback();
                        // As in Update, the original exception is wrapped, here in
                        // DeleteRecordException.
                        throw new DeleteRecordException("", ex);
                    }
                }
            }
        }

        /// <summary>
        /// get contacts and sort by given property in one list
        /// @param propertyNameAndSortDirectionPairs a list of entries, key-属性名字, value-升序,降序
        /// </summary>
        /// <param name="propertyNameAndSortDirectionPairs"></param>
        /// <param name="lastSelectedContactID"></param>
        /// <param name="newSelectedIndex"></param>
        /// <returns></returns>
        public static ContactList GetContactsSortBy(List<KeyValuePair<string, System.ComponentModel.ListSortDirection>> propertyNameAndSortDirectionPairs,
            int? lastSelectedContactID, out int newSelectedIndex)
        {
            ErrorAssert.NotNull(_currentDb, "CurrentDb can't be null");
            // Mapping happens before any connection opens, so an unrecognised property name
            // reaches ErrorAssert without touching the database. Pairs keep the order the caller
            // gave.
            List<KeyValuePair<string, System.ComponentModel.ListSortDirection>> fieldAndSotDirectionList
      = GetFieldAndSortDirectionList(propertyNameAndSortDirectionPairs);
            DataTable dataTable = null;
            try
            {
                using (DbConnection conn = _currentDb.OpenConnection())
                {
                    using (DbCommand cmd = DbCommandFactory.SelectAllOrderBy(conn, ContactTableSchema.TableName,
                         fieldAndSotDirectionList))
                    {
                        dataTable = CurrentDb.GetDataTable(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                CSReportError.ReportError(ex.Message);
                throw;
            }
            // The selection index is taken from the sorted result, so it is the position of
            // lastSelectedContactID in the new order.
            return GetContactList(dataTable, lastSelectedContactID, out newSelectedIndex);
        }

        #region private methods
        private static ContactList GetContactList(DataTable dt)
        {
            int x;
            // Passes 0 rather than null, so the lookup still runs against ID 0, and the resulting
            // index is discarded.
            return GetContactList(dt, 0, out x);
        }
        /// <summary>
        /// Builds the ContactList from dt and attaches reminders. newSelectedIndex is the
        /// zero-based row position of lastSelectedContactID, or 0 when it is null or absent, e.g.
        /// rows with IDs 7, 3, 9 and a last selection of 9 give 2.
        /// </summary>
        private static ContactList GetContactList(DataTable dt, int? lastSelectedContactID, out int newSelectedIndex)
        {
            // Groups every reminder in the database by ContactID, including those of contacts not
            // in dt.
            Dictionary<int, List<ReminderEvent>> contactEvent = new Dictionary<int, List<ReminderEvent>>();
            DataTable dtEvent = null;
            using (DbConnection conn = _currentDb.OpenConnection())
            {
                var sqlEvent = DbCommandFactory.SelectAllCommand(conn,
                    ContactEventReminderTableSchema.TableName);
                var sqlTrigger = DbCommandFactory.SelectAllCommand(conn,
                    ScheduleTableSchema.TableName);
                // The schedule table is read in full before the reminder reader opens, so the
                // reader is the only one open on this connection while it runs.
                dtEvent = CurrentDb.GetDataTable(sqlTrigger);
                using (DbDataReader reader = sqlEvent.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ReminderEvent re = ContactEventReminderDao.GetOneRowFromDataReader(reader);
                        // Linear scan per reminder; the first schedule row whose ID equals
                        // re.ScheduleID supplies EventType and Trigger. With no match, the
                        // reminder keeps the values GetOneRowFromDataReader gave it.
                        foreach (DataRow row in dtEvent.Rows)
                        {
                            // The unboxing cast requires the ID column to hold an int; a DBNull or
                            // another numeric type throws InvalidCastException.
                            if ((int)row[ScheduleTableSchema.IDField.Name] == re.ScheduleID)
                            {
                                string eventType = DbDataType.DbValue2String(row[ScheduleTableSchema.EventTypeField.Name]);
                                Trigger trigger = ScheduleDao.TriggerFromDataRow(row);
                                re.EventType = eventType;
                                re.Trigger = trigger;
                                break;
                            }
                        }
                        // Reminders for the same contact are appended in the order the reader
                        // returns them.
                        if (contactEvent.ContainsKey(re.ContactID))
                        {
                            contactEvent[re.ContactID].Add(re);
                        }
                        else
                        {
                            var lst = new List<ReminderEvent>();
                            lst.Add(re);
                            contactEvent.Add(re.ContactID, lst);
                        }
                    }
                }
            }
            // Contacts keep the row order of dt, which is what carries the sort of the query into
            // the returned list.
            ContactList clst = new ContactList();
            bool found = false;
            newSelectedIndex = 0;
            int index = 0;
            foreach (DataRow dr in dt.Rows)
            {
                Contact c = ContactFromDataRow(dr);
                if (contactEvent.ContainsKey(c.ContactID))
                {
                    // Contacts without reminder rows keep ReminderEvents as a new Contact has it.
                    c.ReminderEvents = contactEvent[c.ContactID];
                }
                clst.Add(c);
                // Only the first matching row sets the index; with duplicate IDs, later matches
                // are ignored.
                if (lastSelectedContactID != null)
                {
                    if (!found)
                    {
                        var curContact = clst[clst.Count - 1];
                        if (lastSelectedContactID == curContact.ContactID)
                        {
                            newSelectedIndex = index;
                            found = true;
                        }
                    }
                }
                ++index;
            }
            return clst;
        }
        /// <summary>
        /// Converts each property name to its column name and keeps its sort direction; an empty
        /// input gives an empty list.
        /// </summary>
        private static List<KeyValuePair<string, System.ComponentModel.ListSortDirection>>
            GetFieldAndSortDirectionList(List<KeyValuePair<string, System.ComponentModel.ListSortDirection>>
            propertyNameAndSortDirectionPairs)
        {
            List<KeyValuePair<string, System.ComponentModel.ListSortDirection>>
                fieldAndSotDirectionList = new List<KeyValuePair<string, System.ComponentModel.ListSortDirection>>();
            foreach (var item in propertyNameAndSortDirectionPairs)
            {
                string fieldName = PropertyName2FieldName(item.Key);
                fieldAndSotDirectionList.Add(new KeyValuePair<string, ListSortDirection>(fieldName, item.Value));
            }
            return fieldAndSotDirectionList;
        }

        /// <summary>
        /// Comparisons are exact and case-sensitive: "FirstName" is recognised, "firstname" is not.
        /// The property OfficePhone maps to the Office column, matching the column name
        /// ContactFromDataRow reads.
        /// </summary>
        private static string PropertyName2FieldName(string propertyName)
        {
            if (propertyName == "Title")
            {
                return ContactTableSchema.TitleField.Name;
            }
            else if (propertyName == "FirstName")
            {
                return ContactTableSchema.FirstNameField.Name;
            }
            else if (propertyName == "LastName")
            {
                return ContactTableSchema.LastNameField.Name;
            }
            else if (propertyName == "MiddleName")
            {
                return ContactTableSchema.MiddleNameField.Name;
            }
            else if (propertyName == "EmailAddress")
            {
                return ContactTableSchema.EmailAddressField.Name;
            }
            else if (propertyName == "Address1")
            {
                return ContactTableSchema.Address1Field.Name;
            }
            else if (propertyName == "Address2")
            {
                return ContactTableSchema.Address2Field.Name;
            }
            else if (propertyName == "City")
            {
                return ContactTableSchema.CityField.Name;
            }
            else if (propertyName == "Country")
            {
                return ContactTableSchema.CountryField.Name;
            }
            else if (propertyName == "StateProvince")
            {
                return ContactTableSchema.StateProvinceField.Name;
            }
            else if (propertyName == "ZipPostalCode")
            {
                return ContactTableSchema.ZipPostalCodeField.Name;
            }
            else if (propertyName == "Phone")
            {
                return ContactTableSchema.PhoneField.Name;
            }
            else if (propertyName == "OfficePhone")
            {
                return ContactTableSchema.OfficeField.Name;
            }
            else if (propertyName == "Mobile")
            {
                return ContactTableSchema.MobileField.Name;
            }
            else if (propertyName == "Fax")
            {
                return ContactTableSchema.FaxField.Name;
            }
            else if (propertyName == "Notes")
            {
                return ContactTableSchema.NotesField.Name;
            }
            else
            {
                // Any name not listed above goes to ErrorAssert.IsTrue with a false condition.
                ErrorAssert.IsTrue(false, "The propertyName is not recognizable, please check the Contact class");
                return "";
            }
        }
        /// <summary>
        /// get contacts and sort by given property in one list, about the search text search in the given properties
        /// @param propertyNameAndSortDirectionPairs a list of entries, key-属性名字, value-升序,降序
        /// </summary>
        /// <param name="propertyNameAndSortDirectionPairs"></param>
        /// <param name="searchText"></param>
        /// <param name="propertiesNames"></param>
        /// <param name="lastSelectedContactID"></param>
        /// <param name="newSelectedIndex"></param>
        /// <returns></returns>
        public static ContactList GetContactsSortFilterBy(List<KeyValuePair<string, System.ComponentModel.ListSortDirection>> propertyNameAndSortDirectionPairs,
            string searchText, IList<string> propertiesNames,
            int? lastSelectedContactID, out int newSelectedIndex)
        {
            ErrorAssert.NotNull(_currentDb, "CurrentDb can't be null");
            List<KeyValuePair<string, System.ComponentModel.ListSortDirection>> fieldAndSotDirectionList
            = GetFieldAndSortDirectionList(propertyNameAndSortDirectionPairs);
            // The search columns go through the same mapping as the sort keys, so an unknown name
            // in either list is caught here before the query runs.
            List<string> fieldsNames = GetFieldsNames(propertiesNames);
            DataTable dataTable = null;
            try
            {
                using (DbConnection conn = _currentDb.OpenConnection())
                {
                    // searchText and the column list are handed to DbCommandFactory unchanged; how
                    // matching is done is decided there.
                    using (DbCommand cmd = DbCommandFactory.SelectAllFilterAndOrderBy(conn,
                        ContactTableSchema.TableName, fieldAndSotDirectionList, searchText, fieldsNames))
                    {
                        dataTable = CurrentDb.GetDataTable(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                CSReportError.ReportError(ex.Message);
                throw;
            }

            // As in GetContactsSortBy, the index refers to the filtered and sorted list.
            return GetContactList(dataTable, lastSelectedContactID, out newSelectedIndex);
        }

        /// <summary>
        /// Maps each property name in order; duplicates are kept, and an empty input gives an empty
        /// list.
        /// </summary>
        private static List<string> GetFieldsNames(IList<string> propertiesNames)
        {
            List<string> fieldsNames = new List<string>();
            foreach (string pN in propertiesNames)
            {
                fieldsNames.Add(PropertyName2FieldName(pN));
            }
            return fieldsNames;
        }

        /// <summary>
        /// Builds the sixteen column-value pairs shared by Insert, BatchInsert, Update and
        /// BatchUpdate. ContactID is left out, because those callers pass it separately as the key.
        /// </summary>
        private static Dictionary<string, object> GetFieldValueList(Contact contact)
        {
            Dictionary<string, object> fieldValueList = new Dictionary<string, object>();
            // The indexer is used instead of Add, so a repeated column name would overwrite rather
            // than throw.
            fieldValueList[ContactTableSchema.TitleField.Name] = contact.Title;
            fieldValueList[ContactTableSchema.FirstNameField.Name] = contact.FirstName;
            fieldValueList[ContactTableSchema.LastNameField.Name] = contact.LastName;
            fieldValueList[ContactTableSchema.MiddleNameField.Name] = contact.MiddleName;
            fieldValueList[ContactTableSchema.EmailAddressField.Name] = contact.EmailAddress;
            fieldValueList[ContactTableSchema.Address1Field.Name] = contact.Address1;
            fieldValueList[ContactTableSchema.Address2Field.Name] = contact.Address2;
            fieldValueList[ContactTableSchema.CityField.Name] = contact.City;
            fieldValueList[ContactTableSchema.StateProvinceField.Name] = contact.StateProvince;
            fieldValueList[ContactTableSchema.ZipPostalCodeField.Name] = contact.ZipPostalCode;
            fieldValueList[ContactTableSchema.CountryField.Name] = contact.Country;
            fieldValueList[ContactTableSchema.PhoneField.Name] = contact.Phone;
            fieldValueList[ContactTableSchema.MobileField.Name] = contact.Mobile;
            fieldValueList[ContactTableSchema.FaxField.Name] = contact.Fax;
            fieldValueList[ContactTableSchema.OfficeField.Name] = contact.OfficePhone;
            fieldValueList[ContactTableSchema.NotesField.Name] = contact.Notes;
            return fieldValueList;
        }

        /// <summary>
        /// Reads columns by literal name rather than through ContactTableSchema, so renaming a
        /// schema field also needs a change here.
        /// </summary>
        private static Contact ContactFromDataRow(DataRow row)
        {
            Contact contact = new Contact();
            // Unboxing cast: the column must hold an int, or InvalidCastException is thrown. The
            // string columns go through DbDataType.DbValue2String instead.
            contact.ContactID = (int)row["ContactID"];
            contact.Title = DbDataType.DbValue2String(row["Title"]);
            contact.FirstName = DbDataType.DbValue2String(row["FirstName"]);
            contact.LastName = DbDataType.DbValue2String(row["LastName"]);
            contact.MiddleName = DbDataType.DbValue2String(row["MiddleName"]);
            contact.EmailAddress = DbDataType.DbValue2String(row["EmailAddress"]);
            contact.Address1 = DbDataType.DbValue2String(row["Address1"]);
            contact.Address2 = DbDataType.DbValue2String(row["Address2"]);
            contact.City = DbDataType.DbValue2String(row["City"]);
            contact.StateProvince = DbDataType.DbValue2String(row["StateProvince"]);
            contact.ZipPostalCode = DbDataType.DbValue2String(row["ZipPostalCode"]);
            contact.Country = DbDataType.DbValue2String(row["Country"]);
            contact.Phone = DbDataType.DbValue2String(row["Phone"]);
            contact.Mobile = DbDataType.DbValue2String(row["Mobile"]);
            contact.Fax = DbDataType.DbValue2String(row["Fax"]);
            contact.OfficePhone = DbDataType.DbValue2String(row["Office"]);
            contact.Notes = DbDataType.DbValue2String(row["Notes"]);
            return contact;
        }
        /// <summary>
        /// Looks a contact up by primary key through the generic field query. The returned contact
        /// also carries its reminders, because GetContactList attaches them.
        /// </summary>
        public static Contact SelectContactByID(int contactID)
        {
            ContactList clst = SelectContactsByField(ContactTableSchema.ContactIDField.Name, contactID);
            // Zero or several rows go to ErrorAssert.IsTrue; with exactly one, clst[0] is that
            // contact.
            ErrorAssert.IsTrue(clst.Count == 1, "one id must have on record");
            return clst[0];
        }
        /// <summary>
        /// Builds an equality query on one column; fieldValue is handed to DbCommandFactory
        /// unchanged.
        /// </summary>
        private static ContactList SelectContactsByField(String fieldName, Object fieldValue)
        {
            DataTable dt = null;
            using (DbConnection connection = _currentDb.OpenConnection())
            {
                using (DbCommand command = DbCommandFactory.SelectByField(connection, ContactTableSchema.TableName,
                    fieldName, "=", fieldValue))
                {
                    dt = CurrentDb.GetDataTable(command);
                }
            }
            // Uses the overload without a selection argument, so reminder loading happens here
            // too, on a second connection.
            return GetContactList(dt);
        }
        #endregion
    }
}
