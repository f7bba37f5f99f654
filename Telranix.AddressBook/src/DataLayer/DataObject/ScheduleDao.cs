/*
 * Stores reminder schedules in the Schedule table of the static database CurrentDb, which must be
 * set before any call. Insert, Update and Delete each open a connection and run one command in a
 * transaction; on failure they report the error, roll back and rethrow. A ReminderEvent's
 * ScheduleID stays -1 until Insert commits and returns to -1 after Delete. The trigger is stored
 * as XML text, and the select methods return three parallel ArrayLists whose entries at the same
 * index describe one row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Telranix.AddressBook.CommonUtil;
using Telranix.AddressBook.DataLayer;
using Telranix.AddressBook.DataLayer.TableSchema;
using Telranix.AddressBook.DataLayer.Helper;
using Telranix.AddressBook.DataLayer.Exceptions;
using Telranix.AddressBook.DataLayer.BusinessObject;
using System.Data;

namespace Telranix.AddressBook.DataLayer.DataObject
{
    public static class ScheduleDao
    {
        private static Db _currentDb;
        /// <summary>
        /// Shared by SerializeTrigger and DeserializeTrigger. MonthlyTriggerData is passed as an
        /// extra type so it can be written and read inside a Trigger.
        /// </summary>
        private static readonly XmlSerializer _triggerSerializer = new XmlSerializer(typeof(Trigger), new Type[] { typeof(Trigger.MonthlyTriggerData) });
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
        /// re.Trigger must already exist, because GetFieldValueList reads it through the asserting
        /// getter.
        /// </summary>
        public static void Insert(ReminderEvent re)
        {
            ErrorAssert.IsTrue(-1 == re.ScheduleID, "re.ScheduleID == -1");

            DbConnection conn = _currentDb.OpenConnection();
            using (conn)
            {
                DbTransaction insertTransaction = conn.BeginTransaction(IsolationLevel.ReadCommitted);
                using (insertTransaction)
                {
                    try
                    {
                        // The new ID is obtained inside the same transaction and passed as a
                        // separate key column, not as part of the field dictionary.
                        int id = SqlCommandHelper.GetNewID(conn, ScheduleTableSchema.TableName, ScheduleTableSchema.IDField.Name);
                        DbCommand insertCmd = DbCommandFactory.InsertCommand(conn, ScheduleTableSchema.TableName,
                                                                                GetFieldValueList(re),
                                                                                new KeyValuePair<string, int>(ScheduleTableSchema.IDField.Name, id));
                        insertCmd.ExecuteNonQuery();
                        insertTransaction.Commit();
                        // Set only after Commit, so a failed insert leaves ScheduleID at -1.
                        re.ScheduleID = id;
                    }
                    catch (Exception e)
                    {
                        CSReportError.ReportError(e.Message);
                        insertTransaction.Rollback();
                        // Rethrows the original exception, while Delete and Update wrap theirs in
                        // their own exception types.
                        throw;
                    }
                }
            }
        }

        public static void Delete(ReminderEvent re)
        {
            ErrorAssert.IsTrue(re.ScheduleID >= 0, "ScheduleDao.Delete");

            DbConnection conn = _currentDb.OpenConnection();
            using (conn)
            {
                // Uses Serializable isolation, while Insert and Update use ReadCommitted.
                DbTransaction deleteTransaction = conn.BeginTransaction(IsolationLevel.Serializable);
                using (deleteTransaction)
                {
                    try
                    {
                        DbCommand deleteCmd = DbCommandFactory.DeleteByID(conn, ScheduleTableSchema.TableName, ScheduleTableSchema.IDField.Name, re.ScheduleID);
                        deleteCmd.ExecuteNonQuery();
                        deleteTransaction.Commit();

                        // Reset to -1 so the event counts as unstored again.
                        re.ScheduleID = -1;
                    }
                    catch (Exception e)
                    {
                        CSReportError.ReportError(e.Message);
                        deleteTransaction.Rollback();
                        throw new DeleteRecordException("", e);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up one schedule by ID and asserts that exactly one row matched before reading
        /// index 0 of each list.
        /// </summary>
        public static void SelectScheduleByID(int scheduleID, out string eventType, out Trigger trigger)
        {
            ArrayList scheduleIDs;
            ArrayList eventTypes;
            ArrayList triggers;

            ScheduleDao.SelectSchedulesByField(ScheduleTableSchema.IDField.Name,
                                                     "=", scheduleID, out scheduleIDs, out eventTypes, out triggers);

            ErrorAssert.IsTrue(scheduleIDs.Count == 1, "must have one schedule given a known scheduleID");
            eventType = (string)eventTypes[0];
            trigger = (Trigger)triggers[0];
        }

        /// <summary>
        /// NextActionDate holds only the date part of the trigger time, so any occurDate on a given
        /// day includes every schedule due that day or earlier.
        /// </summary>
        public static void SelectSchedulesTillDate(DateTime occurDate, out ArrayList scheduleIDs, out ArrayList eventTypes, out ArrayList triggers)
        {
            ScheduleDao.SelectSchedulesByField(ScheduleTableSchema.NextActionDateField.Name,
                                                     "<=", occurDate, out scheduleIDs, out eventTypes, out triggers);
        }

        /// <summary>
        /// Reads the EventTrigger column of an already fetched row and turns it back into a
        /// Trigger; an empty value gives null.
        /// </summary>
        public static Trigger TriggerFromDataRow(DataRow dr)
        {
            string strTrigger = DbDataType.DbValue2String(dr[ScheduleTableSchema.EventTriggerField.Name]);
            return ScheduleDao.DeserializeTrigger(strTrigger);
        }

        /// <summary>
        /// Runs a select that compares one field with the given operator and value. Each row's
        /// trigger is deserialized while reading, so an exception from any row propagates out of
        /// the method.
        /// </summary>
        private static void SelectSchedulesByField(string filedName, string op, object filedValue, out ArrayList scheduleIDs, out ArrayList eventTypes, out ArrayList triggers)
        {
            scheduleIDs = new ArrayList();
            eventTypes = new ArrayList();
            triggers = new ArrayList();

            DbCommand cmd;
            using (DbConnection dbConn = _currentDb.OpenConnection())
            {
                cmd = DbCommandFactory.SelectByField(dbConn, ScheduleTableSchema.TableName, filedName, op, filedValue);
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int iScheduleID = reader.GetInt32(reader.GetOrdinal(ScheduleTableSchema.IDField.Name));
                        string strEventType = reader.GetString(reader.GetOrdinal(ScheduleTableSchema.EventTypeField.Name));
                        string strEventTrigger = reader.GetString(reader.GetOrdinal(ScheduleTableSchema.EventTriggerField.Name));
                        Trigger trigger = ScheduleDao.DeserializeTrigger(strEventTrigger);

                        scheduleIDs.Add(iScheduleID);
                        eventTypes.Add(strEventType);
                        triggers.Add(trigger);
                    }
                }
            }
        }

        /// <summary>
        /// NextActionDate receives the date part of OcurrsWhen and ActionTime the full value. For
        /// an OcurrsWhen at 9:30 on some day, that day at midnight and the 9:30 value are stored.
        /// The ID column is left out because callers pass it as the key.
        /// </summary>
        private static Dictionary<string, object> GetFieldValueList(ReminderEvent re)
        {
            Dictionary<string, object> fieldValueList = new Dictionary<string, object>();

            fieldValueList[ScheduleTableSchema.EventTypeField.Name] = re.EventType;
            fieldValueList[ScheduleTableSchema.EventTriggerField.Name] = ScheduleDao.SerializeTrigger(re.Trigger);

            ErrorAssert.IsTrue(re.Trigger.OcurrsWhen.HasValue, "re.Trigger.OcurrsWhen.HasValue");

            fieldValueList[ScheduleTableSchema.NextActionDateField.Name] = re.Trigger.OcurrsWhen.Value.Date;
            fieldValueList[ScheduleTableSchema.ActionTimeField.Name] = re.Trigger.OcurrsWhen;

            return fieldValueList;
        }

        /// <summary>
        /// Each byte of the serialized XML becomes one char in the range 0–255. DeserializeTrigger
        /// reverses this exactly by casting each char back to a byte, so the stored text carries
        /// the serializer's encoded bytes. A null trigger gives an empty string.
        /// </summary>
        private static string SerializeTrigger(Trigger trigger)
        {
            string strXML = "";
            if (trigger != null)
            {
                MemoryStream ms = new MemoryStream();
                _triggerSerializer.Serialize(ms, trigger);
                byte[] xmlByte = ms.ToArray();
                ms.Close();
                StringBuilder sb = new StringBuilder();
                foreach (byte b in xmlByte)
                {
                    sb.Append((char)b);
                }
                strXML = sb.ToString();
            }
            return strXML;
        }

        private static Trigger DeserializeTrigger(string strXML)
        {
            Trigger trigger = null;
            // An empty string, which SerializeTrigger writes for a null trigger, yields null.
            if (strXML != "")
            {
                byte[] xmlByte = new byte[strXML.Length];
                for (int i = 0; i < strXML.Length; i++)
                {
                    xmlByte[i] = (byte)(strXML[i]);
                }
                MemoryStream ms = new MemoryStream(xmlByte);
                trigger = (Trigger)_triggerSerializer.Deserialize(ms);
            }
            return trigger;
        }

        public static void Update(ReminderEvent re)
        {
            ErrorAssert.IsTrue(re.ScheduleID >= 0, "re.ScheduleID >= 0");

            DbConnection conn = _currentDb.OpenConnection();
            using (conn)
            {
                // The row is matched by the ID key pair, and every field, including the newly
                // serialized trigger and its dates, is overwritten.
                DbTransaction updateTransaction = conn.BeginTransaction(IsolationLevel.ReadCommitted);
                using (updateTransaction)
                {
                    try
                    {
                        DbCommand updateCmd = DbCommandFactory.UpdateByID(conn, ScheduleTableSchema.TableName,
                                                                                GetFieldValueList(re),
                                                                                new KeyValuePair<string, int>(ScheduleTableSchema.IDField.Name, re.ScheduleID));
                        updateCmd.ExecuteNonQuery();
                        updateTransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        CSReportError.ReportError(ex.Message);
                        updateTransaction.Rollback();
                        throw new UpdateRecordException("", ex);
                    }
                }
            }
        }
    }
}
