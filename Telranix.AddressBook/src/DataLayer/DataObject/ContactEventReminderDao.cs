/*
 * Persists reminder events that belong to contacts and keeps them in step with their schedule
 * rows, which ScheduleDao stores separately. Initialize subscribes to ContactDao's insert, update
 * and delete events, so saving a contact drives the inserts, updates and deletes here. Each
 * handler then raises DBModificationNotifyer once. Every method opens its own connection from the
 * shared CurrentDb, which must be set before any query or contact event runs. A reminder is
 * written only when the row in the database still carries the same GUID as the one in memory; a
 * mismatch means the stored row was replaced or removed.
 */
#region Directives
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.ComponentModel;

using Telranix.AddressBook.CommonUtil;
using Telranix.AddressBook.DataLayer.Helper;

#endregion

namespace Telranix.AddressBook.DataLayer.DataObject
{
    public static class ContactEventReminderDao
    {
        /// <summary>
        /// Zero point for storing TimeSpan values in date-time columns: a 10-minute snooze interval
        /// is written as the base moment plus 10 minutes, and subtracting the base on read gives 10
        /// minutes back.
        /// </summary>
        static readonly DateTime DateTimeBase = new DateTime(1900, 1, 1, 1, 1, 1);
        static Db _currentDb;

        /// <summary>
        /// Builds full reminder objects for every schedule that ScheduleDao selects up to the given
        /// day, with their event type, trigger and target contact filled in.
        /// </summary>
        public static List<BusinessObject.ReminderEvent> GetRemindersTillDate(DateTime date)
        {
            List<BusinessObject.ReminderEvent> reList = new List<BusinessObject.ReminderEvent>();

            ArrayList scheduleIDList;
            ArrayList eventTypeList;
            ArrayList triggerList;
            // The three lists are parallel: index i in each describes the same schedule, and the
            // time of day is dropped from the cutoff.
            ScheduleDao.SelectSchedulesTillDate(date.Date, out scheduleIDList, out eventTypeList, out triggerList);
            for (int i = 0; i < scheduleIDList.Count; i++)
            {
                DbCommand cmd;

                using (DbConnection conn = _currentDb.OpenConnection())
                {
                    cmd = DbCommandFactory.SelectByField(conn, TableSchema.ContactEventReminderTableSchema.TableName, TableSchema.ContactEventReminderTableSchema.ScheduleIDField.Name,
                        "=", scheduleIDList[i]);

                    using (DbDataReader dr = cmd.ExecuteReader())
                    {
                        // Each schedule must map to exactly one reminder row; this assert requires
                        // a first row, and the one after the read requires that no second row
                        // follows.
                        ErrorAssert.IsTrue(dr.Read(), "must have only one row");
                        BusinessObject.ReminderEvent re = GetOneRowFromDataReader(dr);
                        re.EventType = (string)eventTypeList[i];
                        re.Trigger = (BusinessObject.Trigger)triggerList[i];
                        re.TargetObj = ContactDao.SelectContactByID(re.ContactID);
                                                                      
                        reList.Add(re);
                        ErrorAssert.IsTrue(!dr.Read(), "must have only one row");
                    }
                }
            }

            return reList;
        }

        /// <summary>
        /// Writes only the schedule part through ScheduleDao and never rewrites the reminder row.
        /// It does nothing if the stored row is gone, carries a different GUID or holds different
        /// business values.
        /// </summary>
        public static void UpdateScheduleForReminderEvent(BusinessObject.ReminderEvent re)
        {
            ErrorAssert.IsTrue(re.ReminderEventID >= 0, "UpdateScheduleForReminderEvent");
            BusinessObject.ReminderEvent currentRe = SelectReminderEventByID(re.ReminderEventID);
            if (currentRe != null && currentRe.GUID == re.GUID && re.BusinessValueEquals(currentRe))
            {
                ScheduleDao.Update(re);
            }
        }

        /// <summary>
        /// The schedule is deleted before the reminder row, under the same GUID and value guard as
        /// the update above.
        /// </summary>
        public static void DeleteReminderEvent(BusinessObject.ReminderEvent re)
        {
            BusinessObject.ReminderEvent currentRe = SelectReminderEventByID(re.ReminderEventID);
            if (currentRe != null && currentRe.GUID == re.GUID && re.BusinessValueEquals(currentRe))
            {
                ScheduleDao.Delete(re);
                Delete(re);
            }
        }

        static public Db CurrentDb { set { _currentDb = value; } get { return _currentDb; } }
        /// <summary>
        /// Each call adds another subscription, so calling it twice makes every handler run twice
        /// per contact change.
        /// </summary>
        static public void Initialize() 
        {
            ContactDao.InsertContactEvent += new ContactDao.ContactDaoEventHandler(OnInsertContactHandler);
            ContactDao.UpdateContactEvent += new ContactDao.ContactDaoEventHandler(OnUpdateContactHandler);
            ContactDao.DeleteContactEvent += new ContactDao.ContactDaoEventHandler(OnDeleteContactHandler);
        }

        #region Update Callbacks
        static void OnInsertContactHandler(BusinessObject.Contact contact)
        {
            // Reminders without an event date are ignored.
            List<BusinessObject.ReminderEvent> reminders = contact.ReminderEvents;
            foreach (BusinessObject.ReminderEvent re in reminders)
            {
                if (re.EventDate != null)
                {
                    InsertReminderEventForContact(contact.ContactID, re);
                }
            }
            DBModificationNotifyer.DoNotify();
        }

        static void OnDeleteContactHandler(BusinessObject.Contact contact)
        {            
            // Only reminders with a database ID (zero or more) have rows to remove.
            foreach (BusinessObject.ReminderEvent re in contact.ReminderEvents)
            {
                if (re.ReminderEventID >= 0)
                {
                    DeleteReminderEventForContact(contact.ContactID, re);
                }
            }
            DBModificationNotifyer.DoNotify();
        }

        /// <summary>
        /// Each reminder falls into one of four cases. A new one with a date is inserted. A stored
        /// one whose date was cleared is deleted. A stored one whose GUID still matches is updated
        /// only if its values changed. A stored one whose row is missing or replaced is inserted
        /// again as new. A new reminder without a date is skipped.
        /// </summary>
        static void OnUpdateContactHandler(BusinessObject.Contact currentContact)
        {
            foreach (BusinessObject.ReminderEvent re in currentContact.ReminderEvents)
            {
                //insert
                if (re.ReminderEventID == -1 && re.EventDate!=null)
                {                    
                    InsertReminderEventForContact(currentContact.ContactID, re);
                    continue;
                }
                
                // not the brand new one in Memory currently, check it in the DB
                if (re.ReminderEventID >= 0)
                {
                    // The stored copy is read before the delete check but is only used by the
                    // update and re-insert cases below.
                    BusinessObject.ReminderEvent currentRe = SelectReminderEventByID(re.ReminderEventID);
                    
                    //delete
                    if (re.EventDate == null)
                    {
                        DeleteReminderEventForContact(currentContact.ContactID, re);
                        continue;
                    }

                    //update or do nothing
                    if (currentRe != null && currentRe.GUID == re.GUID)
                    {
                        if (!re.BusinessValueEquals(currentRe))
                        {
                            UpdateReminderEventForContact(currentContact.ContactID, re);
                            continue;
                        }
                    }
                    // The GUID isn't the same, it means the current one is deleted.
                    else
                    {
                        // Clearing the IDs is required because InsertReminderEventForContact
                        // returns at once for any reminder whose ContactID is not -1, and Insert
                        // asserts an ID of -1. Dropping the trigger and GUID makes fresh ones get
                        // generated.
                        re.ReminderEventID = -1;
                        re.ContactID = -1;
                        re.ScheduleID = -1;
                        if (re.Trigger != null)
                        {
                            re.Trigger = null;
                        }
                        re.ResetGUID();
                        InsertReminderEventForContact(currentContact.ContactID, re);
                    }
                }
            }
            DBModificationNotifyer.DoNotify();
        }

        /// <summary>
        /// Attaches an unowned reminder to the contact; a reminder already carrying a ContactID is
        /// left untouched.
        /// </summary>
        static void InsertReminderEventForContact(int contactID, BusinessObject.ReminderEvent re)
        {
            if (re.ContactID != -1)
            {
                return;
            }
            re.ContactID = contactID;
            ErrorAssert.IsTrue(re.EventDate != null, "InsertReminderEventForContact");
            DateTime eventDate = (DateTime)re.EventDate;
            if (re.RemindTime == null)
            {
                // With no remind time set, the full event timestamp is used and marked UTC, so an
                // event at 14:30 is reminded at 14:30.
                re.RemindTime = new DateTime(eventDate.Year, eventDate.Month, eventDate.Day,eventDate.Hour,eventDate.Minute,eventDate.Second,DateTimeKind.Utc);
            }

            re.GenerateTrigger();
            // The reminder row is written after the schedule so that the values ScheduleDao puts
            // on re, such as ScheduleID, are part of the stored fields.
            ScheduleDao.Insert(re); //inserted and re is updated too
            Insert(re);
        }

        static void UpdateReminderEventForContact(int contactID, BusinessObject.ReminderEvent re)
        {
            ErrorAssert.IsTrue(re.ContactID == contactID, "UpdateReminderEventForContact");
            ErrorAssert.IsTrue(re.EventDate != null, "UpdateReminderEventForContact");
            
            if (re.RemindTime == null)
            {
                // Unlike the insert path, only the date is kept here, so an event at 14:30 gets a
                // remind time of midnight that day.
                re.RemindTime = new Nullable<DateTime>(new DateTime(re.EventDate.Value.Year,re.EventDate.Value.Month,re.EventDate.Value.Day));
            }
            if (re.Trigger != null)
            {
                // The old trigger is cleared first so that GenerateTrigger builds it again from
                // the current values.
                re.Trigger = null;
            }
            re.GenerateTrigger();
            ScheduleDao.Update(re);
            Update(re);
        }

        static void DeleteReminderEventForContact(int contactID, BusinessObject.ReminderEvent re)
        {
            ErrorAssert.IsTrue(re.ContactID == contactID, "DeleteReminderEventForContact");

            BusinessObject.ReminderEvent currentRe = SelectReminderEventByID(re.ReminderEventID);
            
            // If the stored row is gone or has a different GUID, nothing is deleted.
            if (currentRe != null && currentRe.GUID == re.GUID)
            {
                ScheduleDao.Delete(re);
                Delete(re);
            }
        }
        #endregion

        #region C.R.U.D
        /// <summary>
        /// Precondition: the reminder has not been stored yet (ID -1).
        /// </summary>
        static void Insert(BusinessObject.ReminderEvent re)
        {
            ErrorAssert.IsTrue(re.ReminderEventID == -1, "re.ReminderEventID == -1");

            using (DbConnection conn = _currentDb.OpenConnection())
            {
                using (DbTransaction trans = conn.BeginTransaction(IsolationLevel.ReadCommitted))
                {
                    try
                    {
                        // The GUID is replaced before the insert and is not restored if the insert
                        // fails, while ReminderEventID stays -1 until the commit succeeds.
                        re.GUID = Guid.NewGuid();
                        // The new key comes from SqlCommandHelper on the same connection rather
                        // than from the database during the insert.
                        int id = Helper.SqlCommandHelper.GetNewID(conn, TableSchema.ContactEventReminderTableSchema.TableName, TableSchema.ContactEventReminderTableSchema.
ContactEventReminderIDField.Name);

                        DbCommand cmd = DbCommandFactory.InsertCommand(conn, TableSchema.ContactEventReminderTableSchema.TableName, GetFieldValueList(re), new KeyValuePair<string, int>(TableSchema.ContactEventReminderTableSchema.ContactEventReminderIDField.Name, id));
                        cmd.ExecuteNonQuery();
                        trans.Commit();
                        re.ReminderEventID = id;
                    
                    }
                    catch (Exception ex)
                    {
                        CommonUtil.CSReportError.ReportError(ex.Message);
                        // The error is reported, the transaction is rolled back and the original
                        // exception is rethrown to the caller.
                        trans.Rollback();
                        throw;
                    }
                }
            }

        }

        static void Update(BusinessObject.ReminderEvent re)
        {
            ErrorAssert.IsTrue(re.ReminderEventID >= 0, "re.ReminderEventID >= 0");

            using (DbConnection conn = _currentDb.OpenConnection())
            {
                using (DbTransaction trans = conn.BeginTransaction(IsolationLevel.ReadCommitted))
                {
                    try
                    {
                        DbCommand cmd = DbCommandFactory.UpdateByID(conn, TableSchema.ContactEventReminderTableSchema.TableName, 
                            GetFieldValueList(re), new KeyValuePair<string, int>(TableSchema.ContactEventReminderTableSchema.ContactEventReminderIDField.Name, re.ReminderEventID));
                        cmd.ExecuteNonQuery();
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        CommonUtil.CSReportError.ReportError(ex.Message);
                        trans.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the row by ID under serializable isolation and then marks the object as unstored
        /// (ID -1). On failure it rolls back and wraps the error in DeleteRecordException with the
        /// original as the inner exception.
        /// </summary>
        static void Delete(BusinessObject.ReminderEvent re)
        {
            ErrorAssert.IsTrue(re.ReminderEventID >= 0, "re.ReminderEventID >= 0");

            using (DbConnection conn = _currentDb.OpenConnection())
            {
                using (DbTransaction trans = conn.BeginTransaction(IsolationLevel.Serializable))
                {
                    try
                    {
                        DbCommand cmd = DbCommandFactory.DeleteByID(conn, TableSchema.ContactEventReminderTableSchema.TableName,
                            TableSchema.ContactEventReminderTableSchema.ContactEventReminderIDField.Name, re.ReminderEventID);
                        cmd.ExecuteNonQuery();
                        trans.Commit();
                        re.ReminderEventID = -1;
                    }
                    catch (Exception ex)
                    {
                        CommonUtil.CSReportError.ReportError(ex.Message);
                        trans.Rollback();
                        throw new Exceptions.DeleteRecordException("", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Maps the reminder to column values for insert and update. EventDate and RemindTime must
        /// both be set, because reading .Value on an empty Nullable throws
        /// InvalidOperationException; the insert and update paths set RemindTime beforehand. The
        /// GUID is stored as text.
        /// </summary>
        static Dictionary<string, object> GetFieldValueList(BusinessObject.ReminderEvent re)
        {
            Dictionary<string, object> fieldValue = new Dictionary<string, object>();
            fieldValue[TableSchema.ContactEventReminderTableSchema.ContactIDField.Name] = re.ContactID;
            fieldValue[TableSchema.ContactEventReminderTableSchema.ScheduleIDField.Name] = re.ScheduleID;

            fieldValue[TableSchema.ContactEventReminderTableSchema.InSnoozingField.Name] = re.InSnoozing;
            fieldValue[TableSchema.ContactEventReminderTableSchema.SnoozingIntervalField.Name] = DateTimeBase + re.SnoozeInterval;
            fieldValue[TableSchema.ContactEventReminderTableSchema.FallInSnoozingTimeField.Name] = DateTimeBase + re.FallInSnoozingTime;
            fieldValue[TableSchema.ContactEventReminderTableSchema.InAdvanceDateTimeField.Name] = DateTimeBase + re.InAdvanceDays;
            fieldValue[TableSchema.ContactEventReminderTableSchema.EventDateField.Name] = re.EventDate.Value;
            fieldValue[TableSchema.ContactEventReminderTableSchema.RemindTimeField.Name] = re.RemindTime.Value;
            fieldValue[TableSchema.ContactEventReminderTableSchema.RepeatTimesField.Name] = re.RepeatTimes;
            fieldValue[TableSchema.ContactEventReminderTableSchema.GUIDField.Name] = re.GUID.ToString();

            return fieldValue;
        }

        /// <summary>
        /// copy the columns value into the object fields
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        static public BusinessObject.ReminderEvent GetOneRowFromDataReader(DbDataReader dr)
        {
            BusinessObject.ReminderEvent re = new BusinessObject.ReminderEvent();

            re.ReminderEventID = dr.GetInt32(dr.GetOrdinal(TableSchema.ContactEventReminderTableSchema.ContactEventReminderIDField.Name));
            re.ContactID = dr.GetInt32(dr.GetOrdinal(TableSchema.ContactEventReminderTableSchema.ContactIDField.Name));
            re.ScheduleID = dr.GetInt32(dr.GetOrdinal(TableSchema.ContactEventReminderTableSchema.ScheduleIDField.Name));
            re.InSnoozing = dr.GetBoolean(dr.GetOrdinal(TableSchema.ContactEventReminderTableSchema.InSnoozingField.Name));
            re.SnoozeInterval = dr.GetDateTime(dr.GetOrdinal(TableSchema.ContactEventReminderTableSchema.SnoozingIntervalField.Name)) - DateTimeBase;
            re.FallInSnoozingTime = dr.GetDateTime(dr.GetOrdinal(TableSchema.ContactEventReminderTableSchema.FallInSnoozingTimeField.Name)) - DateTimeBase;
            re.InAdvanceDays = dr.GetDateTime(dr.GetOrdinal(TableSchema.ContactEventReminderTableSchema.InAdvanceDateTimeField.Name)) - DateTimeBase;
            re.EventDate = dr.GetDateTime(dr.GetOrdinal(TableSchema.ContactEventReminderTableSchema.EventDateField.Name));
            re.RemindTime = dr.GetDateTime(dr.GetOrdinal(TableSchema.ContactEventReminderTableSchema.RemindTimeField.Name));
            re.RepeatTimes = dr.GetInt32(dr.GetOrdinal(TableSchema.ContactEventReminderTableSchema.RepeatTimesField.Name));
            re.GUID = new Guid(dr.GetString(dr.GetOrdinal(TableSchema.ContactEventReminderTableSchema.GUIDField.Name)));
            return re;
        }

        /// <summary>
        /// Returns null when no row has the ID and asserts that at most one does.
        /// </summary>
        static BusinessObject.ReminderEvent SelectReminderEventByID(int reminderEventID)
        {
            List<BusinessObject.ReminderEvent> reList = SelectReminderEventsByField(TableSchema.ContactEventReminderTableSchema.ContactEventReminderIDField.Name, reminderEventID);
            ErrorAssert.IsTrue(reList.Count <= 1,"SelectReminderEventByID");
            if (reList.Count == 1)
            {
                return reList[0];
            }
            return null;
        }

        /// <summary>
        /// Every row found is completed with its event type and trigger by a schedule lookup on its
        /// ScheduleID.
        /// </summary>
        static List<BusinessObject.ReminderEvent> SelectReminderEventsByField(string fieldName, object fieldValue)
        {
            List<BusinessObject.ReminderEvent> reList = new List<BusinessObject.ReminderEvent>();

            DbCommand cmd;
            using (DbConnection conn = _currentDb.OpenConnection())
            {
                cmd = DbCommandFactory.SelectByField(conn, TableSchema.ContactEventReminderTableSchema.TableName, fieldName, "=", fieldValue);
                using (DbDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        BusinessObject.ReminderEvent re = GetOneRowFromDataReader(dr);
                        string eventType;
                        Telranix.AddressBook.DataLayer.BusinessObject.Trigger trigger;
                        ScheduleDao.SelectScheduleByID(re.ScheduleID, out eventType, out trigger);
                        re.EventType = eventType;
                        re.Trigger = trigger;
                        reList.Add(re);
                    }
                }
            }
            return reList;
        }

        #endregion
    }
}
