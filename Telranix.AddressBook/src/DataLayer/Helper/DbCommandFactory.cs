/*
 * Builds ADO.NET DbCommand objects and schema text for the address book data layer from table
 * names, field names, values and sort keys. Each command builder asks the given connection for a
 * command, writes table and column names straight into the SQL text, and passes values as
 * parameters named "@" plus the field name through CreateParameter, which turns null into DBNull.
 * The insert and update builders draw placeholders and parameters from the same keys, in the same
 * order, so every placeholder has a matching parameter. Table and index creation text comes from
 * DbField and DbIndex values and is returned as a string, not a command.
 */
using System;
using System.Data.Common;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;

using Telranix.AddressBook.CommonUtil;

namespace Telranix.AddressBook.DataLayer.Helper
{
    internal class DbCommandFactory
    {
        /// <summary>
        /// Operator text of the kind SelectByField places between the field name and its parameter.
        /// </summary>
        public const string op_equal = "=";
        public const string op_lessorequal = "<=";
        
       /// <summary>
       /// Only this builder and SelectMaxID check their arguments; the other builders use conn,
       /// names and lists without any check.
       /// </summary>
       public static DbCommand SelectRecordCount(DbConnection conn, string tableName)
        {
            ErrorAssert.NotNull(conn, "connection variable can't be null");
            ErrorAssert.NotNull(tableName, "tableName variable can't be null");
            ErrorAssert.IsTrue(tableName.Length > 0, "tableName variable can't be empty");

            // Yields one scalar, for example "SELECT COUNT(*) FROM Contact" for tableName
            // "Contact".
            string cmdText = "SELECT COUNT(*) FROM " + tableName;

            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = cmdText;
            return cmd;
        }

        public static DbCommand SelectMaxID(DbConnection conn, string tableName, string fieldName)
        {
            ErrorAssert.NotNull(conn, "connection variable can't be null");
            ErrorAssert.NotNull(tableName, "tableName variable can't be null");
            ErrorAssert.IsTrue(tableName.Length > 0, "tableName variable can't be empty");
            ErrorAssert.NotNull(fieldName, "fieldName variable can't be null");
            ErrorAssert.IsTrue(fieldName.Length > 0, "fieldName variable can't be empty");

            // Yields one scalar, for example "SELECT MAX(ContactID) FROM Contact"; in SQL, MAX
            // over an empty table gives NULL rather than zero.
            string cmdText = "SELECT MAX("+ fieldName +") FROM " + tableName;

            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = cmdText;
            return cmd;
        }

        public static DbCommand SelectAllCommand(DbConnection conn, string tableName)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = "SELECT * FROM " + tableName;
            return cmd;
        }

        /// <summary>
        /// orderBy needs at least one pair, because " ORDER BY " is appended before the loop
        /// whether or not any key follows.
        /// </summary>
        public static DbCommand SelectAllOrderBy(DbConnection conn, string tableName, List<KeyValuePair<string, ListSortDirection>> orderBy )
        {
            DbCommand cmd = conn.CreateCommand();
            StringBuilder strB = new StringBuilder();

            strB.Append(" ORDER BY ");
            int i = 0;

            //build the order by clause
            foreach (KeyValuePair<string, ListSortDirection> current in orderBy)
            {
                // i counts the keys already written, so the comma goes only between entries:
                // [(LastName, Ascending), (FirstName, Descending)] gives " ORDER BY LastName ASC ,
                // FirstName DESC ".
                if( i > 0)
                    strB.Append(", ");
                i++;
                strB.Append(current.Key + " ");
                // Any value other than Descending, Ascending included, becomes ASC.
                string order = current.Value == ListSortDirection.Descending? "DESC " : "ASC ";
                strB.Append(order);
            }
            cmd.CommandText = "SELECT * FROM " + tableName + strB.ToString();
            return cmd;
        }

        /// <summary>
        /// query the records whose field list fuzzily match the searchText string
        /// </summary>
        public static DbCommand SelectAllFilterAndOrderBy(DbConnection conn, string tableName, List<KeyValuePair<string, ListSortDirection>> orderBy, string searchText, IList<string> fields)
        {
            // Both fields and orderBy need at least one entry, since both the WHERE and the ORDER
            // BY keywords are appended unconditionally.
            DbCommand cmd = conn.CreateCommand();
            int i = 0;
            StringBuilder strB = new StringBuilder();
            strB.Append(" WHERE ");

            //where clause
            foreach (string current in fields)
            {
                // Each field gets its own numbered parameter holding the same "%text%" value,
                // joined by OR so a match in any field counts: fields [FirstName, LastName] with
                // searchText "an" give " WHERE (FirstName LIKE @searchText0) OR (LastName LIKE
                // @searchText1)", both bound to "%an%".
                if (i > 0)
                    strB.Append(" OR ");
                strB.Append("(");
                strB.Append(current);
                strB.Append(" LIKE @searchText" + i);
                strB.Append(")");
                cmd.Parameters.Add(CreateParameter(cmd, "searchText" + i, "%" + searchText + "%"));
                i++;
            }

            // Resetting i lets the ORDER BY loop apply its own comma rule from the first key.
            i = 0;
            strB.Append(" ORDER BY ");

            //order by clause
            foreach (KeyValuePair<string, ListSortDirection> current in orderBy)
            {
                if (i > 0)
                    strB.Append(", ");
                i++;
                strB.Append(current.Key + " ");
                string order = current.Value == ListSortDirection.Descending ? "DESC " : "ASC ";
                strB.Append(order);
            }
            cmd.CommandText = "SELECT * FROM " + tableName + strB.ToString();
            return cmd;
        }

        public static DbCommand SelectByField(DbConnection conn, string tableName, string fieldName, string op, object fieldValue)
        {
            DbCommand cmd = conn.CreateCommand();
            // The parameter takes the field's name, and op is inserted as given: ("Contact",
            // "ContactID", op_lessorequal, 5) gives "SELECT * FROM Contact WHERE ContactID <=
            // @ContactID" with @ContactID bound to 5.
            cmd.CommandText = "SELECT * FROM " + tableName + " WHERE " + fieldName + " " + op + " @" + fieldName;
            cmd.Parameters.Add(CreateParameter(cmd, fieldName, fieldValue));
            return cmd;
        }

        public static DbCommand InsertCommand(DbConnection conn, string tableName, Dictionary<string, object> fieldValueList, KeyValuePair<string, int> idPair)
        {
            DbCommand cmd = conn.CreateCommand();

            #region Build Insert Command
            StringBuilder strBFieldClause = new StringBuilder();
            StringBuilder strBValueClause = new StringBuilder();

            // The ID column comes first in both lists, followed by the dictionary's entries in
            // enumeration order: idPair (ContactID, 7) and {FirstName: "Ann"} give "INSERT INTO
            // Contact ( [ContactID] , [FirstName]) VALUES (@ContactID, @FirstName)".
            BuildFieldValueSQLTextForInsert(idPair.Key, strBFieldClause, strBValueClause);

            foreach (KeyValuePair<string, object> current in fieldValueList)
            {
                BuildFieldValueSQLTextForInsert(current.Key, strBFieldClause, strBValueClause);
            }
            cmd.CommandText = "INSERT INTO " + tableName + " ( " + strBFieldClause.ToString() +
                ") VALUES (" + strBValueClause.ToString() + ")";
            #endregion

            // Parameters are added in the same order as the placeholders, so they still line up
            // for a provider that binds by position.
            cmd.Parameters.Add(CreateParameter(cmd, idPair.Key, idPair.Value));
            foreach (KeyValuePair<string, object> current in fieldValueList)
            {
                cmd.Parameters.Add(CreateParameter(cmd, current.Key, current.Value));
            }
            return cmd;
        }
        public static DbCommand UpdateByID(DbConnection conn, string tableName, Dictionary<string, object> fieldValueList, KeyValuePair<string, int> idPair)
        {
            DbCommand cmd = conn.CreateCommand();
            StringBuilder strb = new StringBuilder();

            //build field list clause
            foreach (string current in fieldValueList.Keys)
            {
                // SET columns are bracketed but the WHERE key is not: {FirstName, LastName} with
                // key ContactID give "UPDATE Contact SET [FirstName] = @FirstName, [LastName] =
                // @LastName WHERE ContactID = @ContactID". The key must not also appear in
                // fieldValueList, or two parameters share one name.
                if (strb.Length != 0)
                    strb.Append(", ");
                strb.Append('[' +  current +']' + " = @" + current);
            }

            string key = idPair.Key;
            cmd.CommandText = "UPDATE " + tableName + " SET " + strb + " WHERE " + key + " = @" + key;

            foreach (KeyValuePair<string, object> current in fieldValueList)
            {
                cmd.Parameters.Add(CreateParameter(cmd, current.Key, current.Value));
            }
            // The ID parameter comes last, matching its placeholder's place at the end of the
            // text.
            cmd.Parameters.Add(CreateParameter(cmd, idPair.Key, idPair.Value));
            return cmd;
        }

        public static DbCommand DeleteByID(DbConnection conn, string tableName, string fieldName, int id)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = "DELETE FROM " + tableName + " WHERE " + fieldName + " = @" + fieldName;
            cmd.Parameters.Add(CreateParameter(cmd, fieldName, id));
            return cmd;

        }

        public static string GetBuildTableCommandText(string tableName, List<DbField> filedList, string primaryKeyName, string primaryKeyFieldName)
        {
            string command = "CREATE TABLE " + tableName + " ( ";
            int len = filedList.Count;
        
            // Every field adds "Name Type , "; TrimEnd then strips the final comma and spaces, so
            // (ID, integer NOT NULL) and (Name, nvarchar) leave "CREATE TABLE T ( ID integer NOT
            // NULL , Name nvarchar".
            for (int i = 0; i < len; i++)
            {
                DbField field = filedList[i];
                string nextText = field.Name + " " + field.Type + " , ";
                command += nextText;

            }
            command = command.TrimEnd(',', ' ');


            // The constraint is added only when both key names are non-null and non-empty;
            // otherwise the table gets no primary key.
            if (primaryKeyName != null && primaryKeyName.Length > 0 && primaryKeyFieldName != null && primaryKeyFieldName.Length > 0)
            {
                string keyText = ", CONSTRAINT " + primaryKeyName + " PRIMARY KEY  (" + primaryKeyFieldName + ") ";
                command += keyText;
            }

          command += " )";
        
            return command;
        }

        public static string  GetBuildIndexCommandText(string indexTableName, DbIndex index)
        {
            // DbIndex.Type is always "Index", so this yields for example "CREATE Index IX_Name ON
            // Contact ( LastName )".
            string command = "CREATE " + index.Type + " " + index.Name + " ON " + indexTableName + " ( "
               +index.FieldName + " )";
            return command;
        }

        static void BuildFieldValueSQLTextForInsert(string fieldName, StringBuilder fieldClause, StringBuilder valueClause)
        {
            // A separator is written only when the builder already holds text, so the first call
            // adds no leading comma; columns are bracketed and their placeholders carry an "@"
            // prefix.
            if (fieldClause.Length != 0)
                fieldClause.Append(" , ");
            fieldClause.Append('[' + fieldName + ']');

            if (valueClause.Length != 0)
                valueClause.Append(", ");
            valueClause.Append('@' + fieldName);
        }

        

        /// <summary>
        /// Returns object so the result goes straight to Parameters.Add; the name carries the same
        /// "@" prefix that the SQL placeholders use.
        /// </summary>
        static object CreateParameter(DbCommand cmd, string fieldName, object value)
        {
            DbParameter parameter = cmd.CreateParameter();
            parameter.ParameterName = "@" + fieldName;
            // A null value is stored as DBNull.Value, the ADO.NET form of SQL NULL.
            if (value == null)
                parameter.Value = DBNull.Value;
            else
                parameter.Value = value;
            return parameter;
        }

        public static DbCommand AddressBookSelectAll(DbConnection conn)
        {
            DbCommand cmd = conn.CreateCommand();
            // Both joins are LEFT OUTER, so every contact appears even with no reminder or
            // schedule, those columns then being NULL, and a contact with several reminders
            // appears once per reminder.
            cmd.CommandText = @"SELECT        t1.ContactID, t1.Title, t1.FirstName, t1.MiddleName, t1.LastName, t1.EmailAddress, t1.Address1, t1.Address2, t1.City, t1.StateProvince, t1.ZipPostalCode, 
                         t1.Country, t1.Phone, t1.Mobile, t1.Fax, t1.Office, t1.Notes, t1.ContactEventReminderID, t1.ScheduleID, t1.InSnoozing, t1.SnoozingInterval, 
                         t1.FallInSnoozingTime, t1.InAdvanceDateTime, t1.EventDate, t1.RemindTime, t1.RepeatTimes, t1.GUID, Schedule.EventType, Schedule.EventTrigger, 
                         Schedule.NextActionDate, Schedule.ActionTime 
FROM            (SELECT        Contact.ContactID, Contact.Title, Contact.FirstName, Contact.MiddleName, Contact.LastName, Contact.EmailAddress, Contact.Address1, 
                                                    Contact.Address2, Contact.City, Contact.StateProvince, Contact.ZipPostalCode, Contact.Country, Contact.Phone, Contact.Mobile, Contact.Fax, 
                                                    Contact.Office, Contact.Notes, ContactEventReminder.ContactEventReminderID, ContactEventReminder.ScheduleID, 
                                                    ContactEventReminder.InSnoozing, ContactEventReminder.SnoozingInterval, ContactEventReminder.FallInSnoozingTime, 
                                                    ContactEventReminder.InAdvanceDateTime, ContactEventReminder.EventDate, ContactEventReminder.RemindTime, 
                                                    ContactEventReminder.RepeatTimes, ContactEventReminder.GUID 
                          FROM            Contact LEFT OUTER JOIN 
                                                    ContactEventReminder ON Contact.ContactID = ContactEventReminder.ContactID) AS t1 LEFT OUTER JOIN 
                         Schedule ON t1.ScheduleID = Schedule.ID";
            return cmd;
        }
    }
}
