// Stand-in for SQL Server Compact's SqlCeConnection, over a Microsoft.Data.Sqlite connection.
// The callers' connection strings are taken as written: only Data Source is passed on (SQLite has no LCID,
// Encrypt, Case Sensitive or Persist Security Info). As in SQL Server Compact, opening a file that does not
// exist fails instead of creating it; SqlCeEngine.CreateDatabase makes new files. Text compares as SQL Server
// Compact's default does, without regard to case (letters beyond ASCII included): text columns get the NOCASE
// collation (see SqlCeCommand), which each connection defines that way, and LIKE ignores case likewise.
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        private string _connectionString = string.Empty;
        private SqliteConnection _inner;
        private ConnectionState _state = ConnectionState.Closed;

        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                if (_state != ConnectionState.Closed)
                    throw new InvalidOperationException("The connection string cannot be changed while the connection is open.");
                _connectionString = value ?? string.Empty;
            }
        }

        public override string Database { get { return string.Empty; } }

        public override string DataSource { get { return GetDataSource(_connectionString); } }

        public override string ServerVersion { get { return _inner != null ? _inner.ServerVersion : string.Empty; } }

        public override ConnectionState State { get { return _state; } }

        protected override DbProviderFactory DbProviderFactory { get { return SqlCeProviderFactory.Instance; } }

        internal SqliteConnection Inner { get { return _inner; } }

        internal SqlCeTransaction ActiveTransaction { get; set; }

        /// <summary>The file named by Data Source (also DataSource / File Name) in a SQL Server Compact connection string.</summary>
        internal static string GetDataSource(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString ?? string.Empty;
            foreach (string key in new[] { "Data Source", "DataSource", "File Name" })
            {
                object value;
                if (builder.TryGetValue(key, out value) && value != null)
                    return value.ToString().Trim();
            }
            return string.Empty;
        }

        internal static SqliteConnection CreateSqlite(string path, SqliteOpenMode mode)
        {
            SqliteSetup.Init();
            SqliteConnectionStringBuilder sb = new SqliteConnectionStringBuilder();
            sb.DataSource = path;
            sb.Mode = mode;
            // No pooling: a closed connection must let go of its file, which callers delete, replace or copy.
            sb.Pooling = false;
            return new SqliteConnection(sb.ToString());
        }

        public override void Open()
        {
            if (_state == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");
            string path = DataSource;
            if (string.IsNullOrEmpty(path))
                throw new ArgumentException("The connection string has no Data Source.");
            if (!File.Exists(path))
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]");

            SqliteConnection conn = CreateSqlite(path, SqliteOpenMode.ReadWrite);
            try
            {
                conn.Open();
                // SQL Server Compact's UPPER and LOWER fold every letter, not ASCII alone as SQLite's do.
                conn.CreateFunction("upper", (string s) => s == null ? null : s.ToUpperInvariant(), true);
                conn.CreateFunction("lower", (string s) => s == null ? null : s.ToLowerInvariant(), true);
                conn.CreateCollation("NOCASE", (x, y) => CultureInfo.InvariantCulture.CompareInfo.Compare(x, y, CompareOptions.IgnoreCase));
                conn.CreateFunction("like", (string pattern, string value) => Like(pattern, value, null), true);
                conn.CreateFunction("like", (string pattern, string value, string escape) => Like(pattern, value, escape), true);
            }
            catch (SqliteException e)
            {
                conn.Dispose();
                throw SqlCeException.From(e);
            }
            _inner = conn;
            _state = ConnectionState.Open;
        }

        /// <summary>X LIKE pattern as SQL Server Compact matches it: % any run, _ one character, [...] a set, case ignored.</summary>
        private static bool? Like(string pattern, string value, string escape)
        {
            if (pattern == null || value == null)
                return null;
            StringBuilder regex = new StringBuilder("^");
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                if (escape != null && escape.Length > 0 && c == escape[0] && i + 1 < pattern.Length)
                    regex.Append(Regex.Escape(pattern[++i].ToString()));
                else if (c == '%')
                    regex.Append(".*");
                else if (c == '_')
                    regex.Append('.');
                else if (c == '[' && pattern.IndexOf(']', i + 1) > i + 1)
                {
                    int end = pattern.IndexOf(']', i + 1);
                    string set = pattern.Substring(i + 1, end - i - 1);
                    regex.Append(set[0] == '^' ? "[^" + Regex.Escape(set.Substring(1)) + "]" : "[" + Regex.Escape(set) + "]");
                    i = end;
                }
                else
                    regex.Append(Regex.Escape(c.ToString()));
            }
            regex.Append('$');
            return Regex.IsMatch(value, regex.ToString(), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline);
        }

        public override void Close()
        {
            if (ActiveTransaction != null)
            {
                ActiveTransaction.Dispose();
                ActiveTransaction = null;
            }
            if (_inner != null)
            {
                _inner.Dispose();
                _inner = null;
            }
            _state = ConnectionState.Closed;
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (_state != ConnectionState.Open)
                throw new InvalidOperationException("BeginTransaction requires an open connection.");
            try
            {
                SqliteTransaction t = isolationLevel == IsolationLevel.Unspecified
                    ? _inner.BeginTransaction()
                    : _inner.BeginTransaction(isolationLevel);
                ActiveTransaction = new SqlCeTransaction(this, t);
                return ActiveTransaction;
            }
            catch (SqliteException e)
            {
                throw SqlCeException.From(e);
            }
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlCeCommand(null, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }
    }
}
