/*
 * Describes the Schedule table that ScheduleDao reads and writes: its five columns, ID as primary
 * key under the constraint name PKID, and an index on NextActionDate. Every property builds new
 * objects on each read, so a caller can change what it gets without affecting other callers.
 */
using System;
using System.Collections.Generic;
using Telranix.AddressBook.CommonUtil;
using Telranix.AddressBook.DataLayer.Helper;

namespace Telranix.AddressBook.DataLayer.TableSchema
{
    class ScheduleTableSchema
    {
        public static string TableName
        {
            get
            {
                return "Schedule";
            }
        }

        public static FieldList FieldList
        {
            get
            {
                FieldList fieldList = new FieldList();
                fieldList.Add(IDField);
                fieldList.Add(EventTypeField);
                fieldList.Add(EventTriggerField);
                fieldList.Add(NextActionDateField);
                fieldList.Add(ActionTimeField);
                fieldList.PrimaryKeyName = "PKID";
                fieldList.PrimaryKeyFieldName = IDField.Name;
                return fieldList;
            }
        }

        /// <summary>
        /// Indexes the column that SelectSchedulesTillDate filters with &lt;=.
        /// </summary>
        public static List<DbIndex> IndexList
        {
            get
            {
                List<DbIndex> indexList = new List<DbIndex>();
                indexList.Add(new DbIndex("idxNextActionDateField", NextActionDateField.Name));
            return indexList;
            }
        }

        public static DbField IDField
        {
            get
            {
                return new DbField("ID", DbDataType.IntNotNull);
            }
        }

        public static DbField EventTypeField
        {
            get
            {
                // Allows event types of up to 100 characters.
                return new DbField("EventType", DbDataType.Nvarchar + "(100)");
            }
        }

        public static DbField EventTriggerField
        {
            get
            {
                // Uses Ntext because the serialized trigger XML has no fixed length.
                return new DbField("EventTrigger", DbDataType.Ntext);
            }
        }

        public static DbField NextActionDateField
        {
            get
            {
                // Holds the date part of the trigger's OcurrsWhen; ActionTime holds the full
                // value.
                return new DbField("NextActionDate", DbDataType.DateTime);
            }
        }

        public static DbField ActionTimeField
        {
            get
            {
                return new DbField("ActionTime", DbDataType.DateTime);
            }
        }
    }
}
