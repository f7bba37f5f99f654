// Stand-in for SQL Server Compact's SqlCeParameter and SqlCeParameterCollection. Values are bound to SQLite
// parameters of the same name when the command runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter : DbParameter
    {
        private SqlDbType? _sqlDbType;
        private DbType _dbType = DbType.String;

        public SqlCeParameter()
        {
        }

        public SqlCeParameter(string name, SqlDbType dataType)
        {
            ParameterName = name;
            SqlDbType = dataType;
        }

        public SqlCeParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public SqlDbType SqlDbType
        {
            get { return _sqlDbType ?? SqlDbType.NVarChar; }
            set { _sqlDbType = value; }
        }

        public override DbType DbType
        {
            get { return _dbType; }
            set { _dbType = value; }
        }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }

        public override void ResetDbType()
        {
            _dbType = DbType.String;
            _sqlDbType = null;
        }

        internal SqliteParameter ToSqlite()
        {
            SqliteParameter p = new SqliteParameter();
            p.ParameterName = ParameterName;
            p.Value = Value;
            if (_sqlDbType.HasValue)
            {
                switch (_sqlDbType.Value)
                {
                    case SqlDbType.Int:
                    case SqlDbType.BigInt:
                    case SqlDbType.SmallInt:
                    case SqlDbType.TinyInt:
                    case SqlDbType.Bit:
                        p.SqliteType = SqliteType.Integer;
                        break;
                    case SqlDbType.Float:
                    case SqlDbType.Real:
                        p.SqliteType = SqliteType.Real;
                        break;
                    case SqlDbType.NVarChar:
                    case SqlDbType.NChar:
                    case SqlDbType.NText:
                    case SqlDbType.VarChar:
                    case SqlDbType.Char:
                    case SqlDbType.Text:
                        p.SqliteType = SqliteType.Text;
                        break;
                    case SqlDbType.Image:
                    case SqlDbType.VarBinary:
                    case SqlDbType.Binary:
                        p.SqliteType = SqliteType.Blob;
                        break;
                }
            }
            return p;
        }
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<SqlCeParameter> _items = new List<SqlCeParameter>();

        internal IEnumerable<SqlCeParameter> Items { get { return _items; } }

        public SqlCeParameter Add(SqlCeParameter value)
        {
            _items.Add(value);
            return value;
        }

        public SqlCeParameter Add(string parameterName, SqlDbType type)
        {
            return Add(new SqlCeParameter(parameterName, type));
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            return Add(new SqlCeParameter(parameterName, value));
        }

        public new SqlCeParameter this[int index]
        {
            get { return _items[index]; }
            set { _items[index] = value; }
        }

        public new SqlCeParameter this[string parameterName]
        {
            get { return (SqlCeParameter)GetParameter(parameterName); }
            set { SetParameter(parameterName, value); }
        }

        public override int Add(object value)
        {
            _items.Add((SqlCeParameter)value);
            return _items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object v in values)
                Add(v);
        }

        public override void Clear() { _items.Clear(); }

        public override bool Contains(object value) { return _items.Contains(value as SqlCeParameter); }

        public override bool Contains(string value) { return IndexOf(value) >= 0; }

        public override void CopyTo(Array array, int index) { ((ICollection)_items).CopyTo(array, index); }

        public override int Count { get { return _items.Count; } }

        public override IEnumerator GetEnumerator() { return _items.GetEnumerator(); }

        protected override DbParameter GetParameter(int index) { return _items[index]; }

        protected override DbParameter GetParameter(string parameterName)
        {
            int i = IndexOf(parameterName);
            if (i < 0)
                throw new IndexOutOfRangeException("A parameter named '" + parameterName + "' is not in this collection.");
            return _items[i];
        }

        public override int IndexOf(object value) { return _items.IndexOf(value as SqlCeParameter); }

        public override int IndexOf(string parameterName)
        {
            // Names are matched without case, with or without the leading '@'.
            string wanted = (parameterName ?? string.Empty).TrimStart('@');
            return _items.FindIndex(p => string.Equals((p.ParameterName ?? string.Empty).TrimStart('@'), wanted, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value) { _items.Insert(index, (SqlCeParameter)value); }

        public override void Remove(object value) { _items.Remove(value as SqlCeParameter); }

        public override void RemoveAt(int index) { _items.RemoveAt(index); }

        public override void RemoveAt(string parameterName) { _items.RemoveAt(IndexOf(parameterName)); }

        protected override void SetParameter(int index, DbParameter value) { _items[index] = (SqlCeParameter)value; }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            int i = IndexOf(parameterName);
            if (i < 0)
                throw new IndexOutOfRangeException("A parameter named '" + parameterName + "' is not in this collection.");
            _items[i] = (SqlCeParameter)value;
        }

        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override object SyncRoot { get { return ((ICollection)_items).SyncRoot; } }
    }
}
