/*
 * Describes the ContactEventReminder table: its name, its columns with their types, its primary
 * key and one index. Every property builds new DbField, DbIndex or FieldList objects on each read,
 * so callers get fresh copies and changing one does not affect later reads. FieldList gathers the
 * column properties below in a fixed order. IndexList and the primary key refer to columns through
 * their Name, so each column name is written only once.
 */
using System;
using System.Collections.Generic;

using Telranix.AddressBook.CommonUtil;
using Telranix.AddressBook.DataLayer.Helper;

namespace Telranix.AddressBook.DataLayer.TableSchema
{
	class ContactEventReminderTableSchema
	{
		public static string TableName
		{
			get
			{
				return "ContactEventReminder";
			}
		}

		/// <summary>
		/// A new column needs both its own field property and a line here. The primary key gets its
		/// constraint name and the ContactEventReminderID column, which is the only column declared
		/// non-null.
		/// </summary>
		public static FieldList FieldList
		{
			get
			{
				FieldList fl = new FieldList();
                fl.Add(ContactEventReminderIDField);
				fl.Add(ContactIDField);
                fl.Add(ScheduleIDField);
                fl.Add(InSnoozingField);
                fl.Add(SnoozingIntervalField);
                fl.Add(FallInSnoozingTimeField);
                fl.Add(InAdvanceDateTimeField);
                fl.Add(EventDateField);
                fl.Add(RemindTimeField);
                fl.Add(RepeatTimesField);
                fl.Add(GUIDField);
                fl.PrimaryKeyName = "PKContactEventReminderID";
                fl.PrimaryKeyFieldName = ContactEventReminderIDField.Name;
				return fl;
			}
		}

        /// <summary>
        /// Only the ContactID index is listed; an index property takes effect in this list only
        /// once it is added here.
        /// </summary>
        public static List<DbIndex> IndexList
        {
            get
            {
                List<DbIndex> list = new List<DbIndex>();
                list.Add(IndexContactID);
                return list;
            }
        }

        public static DbIndex IndexContactID
        {
            get
            {
                // Names the index idxContactID over the ContactID column, taking the name from
                // ContactIDField so that renaming the column carries over.
                return new DbIndex("idxContactID", ContactIDField.Name);
            }
        }
    
        public static DbField ContactEventReminderIDField
        {
            get
            {
                return new DbField(
                        "ContactEventReminderID",
                        DbDataType.IntNotNull);
            }
        }
        
        public static DbField ContactIDField
        {
            get
            {
                return new DbField(
                        "ContactID",
                        DbDataType.Integer);
            }
        }

        public static DbField ScheduleIDField
        {
            get
            {
                return new DbField(
                        "ScheduleID",
                        DbDataType.Integer);
            }
        }

        public static DbField InSnoozingField
        {
            get
            {
                return new DbField(
                        "InSnoozing",
                        DbDataType.Bit);
            }
        }

        /// <summary>
        /// The snooze interval is typed as DateTime, not as a number, so it is stored as a
        /// date-time value.
        /// </summary>
        public static DbField SnoozingIntervalField
        {
            get
            {
                return new DbField(
                        "SnoozingInterval",
                        DbDataType.DateTime);
            }
        }

        public static DbField FallInSnoozingTimeField
        {
            get
            {
                return new DbField(
                        "FallInSnoozingTime",
                        DbDataType.DateTime);
            }
        }

        public static DbField InAdvanceDateTimeField
        {
            get
            {
                return new DbField(
                        "InAdvanceDateTime",
                        DbDataType.DateTime);
            }
        }

        public static DbField EventDateField
        {
            get
            {
                return new DbField(
                        "EventDate",
                        DbDataType.DateTime);
            }
        }

        public static DbField RemindTimeField
        {
            get
            {
                return new DbField(
                        "RemindTime",
                        DbDataType.DateTime);
            }
        }

        public static DbField RepeatTimesField
        {
            get
            {
                return new DbField(
                        "RepeatTimes",
                        DbDataType.Integer);
            }
        }

        public static DbField GUIDField
        {
             get
            {
                // The length suffix (50) is appended to the Nvarchar type text.
                return new DbField(
                        "GUID",
                        DbDataType.Nvarchar + "(50)");
            }
       }
    }
}
