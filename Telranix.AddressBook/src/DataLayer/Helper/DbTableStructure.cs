/*
 * Small value types describe table columns and indexes for the command factory, together with
 * helpers that read column values. DbField and DbIndex feed the table and index text builders,
 * FieldList adds the primary key's constraint and column names to a list of fields, and DbDataType
 * supplies column type strings and turns DBNull into null.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using Telranix.AddressBook.CommonUtil;

namespace Telranix.AddressBook.DataLayer.Helper
{
    internal struct DbField
    {
        public DbField( string inName, string inType)
        {
            _name = inName;
            _type = inType;
        }

        private string _name;
        private string _type;

        public string Name { get { return _name; } }
        public string Type { get { return _type; } }
    }

    internal struct DbIndex
    {
        public DbIndex( string name, string fieldName)
        {
            _name = name;
            _fieldName = fieldName;

            
        }

        private string _name;
        private string _fieldName;

        public string Name { get { return _name; } }
        /// <summary>
        /// Constant, so every index is built as a plain "CREATE Index" statement.
        /// </summary>
        public string Type { get { return "Index"; } }
        public string FieldName { get { return _fieldName; } }
    }
    internal class FieldList : List<DbField>
    {
        private string _primaryKeyName;
        private string _primaryKeyFieldName;

        public string PrimaryKeyName { get { return _primaryKeyName; } set { _primaryKeyName = value; } }
        public string PrimaryKeyFieldName { get { return _primaryKeyFieldName; } set { _primaryKeyFieldName = value; } }
    }

    internal static class DbDataType
    {
        /// <summary>
        /// Type text placed verbatim after the field name in CREATE TABLE text.
        /// </summary>
        public static string IntNotNull = "integer NOT NULL";
        public static string Integer = "integer";
        public static string DateTime = "datetime";
        public static string Nvarchar = "nvarchar";
        public static string Bit = "bit";
        public static string Ntext = "ntext";

        /// <summary>
        /// A cast rather than a conversion: a non-string value that is not DBNull throws
        /// InvalidCastException, while a null reference comes back as null.
        /// </summary>
        static public string DbValue2String(object obj)
        {
            if (obj != DBNull.Value)
                return (string)obj;
            return null;
        }

        /// <summary>
        /// DBNull gives null; otherwise Convert.ToInt32 is used, so 5L gives 5 and a null reference
        /// gives 0.
        /// </summary>
        static public Nullable<int> DbValue2Int(object obj)
        {
            if (obj == DBNull.Value)
                return null;
            else
                return System.Convert.ToInt32(obj);
        }
    }
}
