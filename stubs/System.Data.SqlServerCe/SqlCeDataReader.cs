// Stand-in for SQL Server Compact's SqlCeDataReader, over a Microsoft.Data.Sqlite reader. SQLite keeps integers
// as 64-bit and dates as text; values come back here as the CLR type of the column's declared SQL Server Compact
// type (int -> Int32, bit -> Boolean, datetime -> DateTime, ...), as the callers cast them. A computed column
// holding an integer (COUNT, MAX of an int column) comes back as Int32 when it fits, as in SQL Server Compact.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataReader : DbDataReader
    {
        private SqliteCommand _command;
        private SqliteDataReader _inner;
        private SqlCeConnection _closeWith;
        private bool _closed;

        internal SqlCeDataReader(SqliteCommand command, SqliteDataReader inner, SqlCeConnection closeWith)
        {
            _command = command;
            _inner = inner;
            _closeWith = closeWith;
        }

        private static Type TypeOfDeclared(string declared)
        {
            string name = (declared ?? string.Empty).Trim().ToLowerInvariant();
            int cut = name.IndexOfAny(new[] { '(', ' ' });
            if (cut >= 0)
                name = name.Substring(0, cut);
            switch (name)
            {
                case "int":
                case "integer":
                    return typeof(int);
                case "smallint": return typeof(short);
                case "tinyint": return typeof(byte);
                case "bigint": return typeof(long);
                case "bit": return typeof(bool);
                case "float":
                case "double": return typeof(double);
                case "real": return typeof(float);
                case "numeric":
                case "decimal":
                case "money": return typeof(decimal);
                case "datetime": return typeof(DateTime);
                case "uniqueidentifier": return typeof(Guid);
                case "image":
                case "varbinary":
                case "binary":
                case "rowversion":
                case "blob": return typeof(byte[]);
                case "nvarchar":
                case "nchar":
                case "ntext":
                case "varchar":
                case "char":
                case "text": return typeof(string);
                default: return null;
            }
        }

        public override Type GetFieldType(int ordinal)
        {
            return TypeOfDeclared(_inner.GetDataTypeName(ordinal)) ?? _inner.GetFieldType(ordinal);
        }

        public override string GetDataTypeName(int ordinal)
        {
            return _inner.GetDataTypeName(ordinal);
        }

        public override object GetValue(int ordinal)
        {
            if (_inner.IsDBNull(ordinal))
                return DBNull.Value;
            Type t = GetFieldType(ordinal);
            if (t == typeof(int))
            {
                long v = _inner.GetInt64(ordinal);
                return v >= int.MinValue && v <= int.MaxValue ? (object)(int)v : v;
            }
            if (t == typeof(bool)) return _inner.GetBoolean(ordinal);
            if (t == typeof(short)) return _inner.GetInt16(ordinal);
            if (t == typeof(byte)) return _inner.GetByte(ordinal);
            if (t == typeof(long)) return _inner.GetInt64(ordinal);
            if (t == typeof(double)) return _inner.GetDouble(ordinal);
            if (t == typeof(float)) return _inner.GetFloat(ordinal);
            if (t == typeof(decimal)) return _inner.GetDecimal(ordinal);
            if (t == typeof(DateTime)) return _inner.GetDateTime(ordinal);
            if (t == typeof(Guid)) return _inner.GetGuid(ordinal);
            if (t == typeof(string)) return _inner.GetString(ordinal);
            if (t == typeof(byte[])) return _inner.GetFieldValue<byte[]>(ordinal);
            return _inner.GetValue(ordinal);
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++)
                values[i] = GetValue(i);
            return n;
        }

        public override object this[int ordinal] { get { return GetValue(ordinal); } }

        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override bool Read()
        {
            try
            {
                return _inner.Read();
            }
            catch (SqliteException e)
            {
                throw SqlCeException.From(e);
            }
        }

        public override bool NextResult()
        {
            try
            {
                return _inner.NextResult();
            }
            catch (SqliteException e)
            {
                throw SqlCeException.From(e);
            }
        }

        public override void Close()
        {
            if (_closed)
                return;
            _closed = true;
            _inner.Dispose();
            _command.Dispose();
            if (_closeWith != null)
                _closeWith.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }

        public override DataTable GetSchemaTable() { return _inner.GetSchemaTable(); }

        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return _inner.FieldCount; } }
        public override bool HasRows { get { return _inner.HasRows; } }
        public override bool IsClosed { get { return _closed; } }
        public override int RecordsAffected { get { return _inner.RecordsAffected; } }

        public override string GetName(int ordinal) { return _inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return _inner.GetOrdinal(name); }
        public override bool IsDBNull(int ordinal) { return _inner.IsDBNull(ordinal); }

        public override bool GetBoolean(int ordinal) { return _inner.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return _inner.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return _inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return _inner.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return _inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override DateTime GetDateTime(int ordinal) { return _inner.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return _inner.GetDecimal(ordinal); }
        public override double GetDouble(int ordinal) { return _inner.GetDouble(ordinal); }
        public override float GetFloat(int ordinal) { return _inner.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return _inner.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return _inner.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return _inner.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return _inner.GetInt64(ordinal); }
        public override string GetString(int ordinal) { return _inner.GetString(ordinal); }

        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
    }
}
