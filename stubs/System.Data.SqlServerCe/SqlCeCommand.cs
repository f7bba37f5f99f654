// Stand-in for SQL Server Compact's SqlCeCommand: each execution runs the text on the connection's SQLite
// connection with the parameters bound by name. A command given no transaction joins the one open on its
// connection, as SQL Server Compact lets it.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        private SqlCeConnection _connection;
        private SqlCeTransaction _transaction;
        private readonly SqlCeParameterCollection _parameters = new SqlCeParameterCollection();

        public SqlCeCommand()
        {
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            _connection = connection;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new SqlCeConnection Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set { _connection = (SqlCeConnection)value; }
        }

        public new SqlCeParameterCollection Parameters { get { return _parameters; } }

        protected override DbParameterCollection DbParameterCollection { get { return _parameters; } }

        protected override DbTransaction DbTransaction
        {
            get { return _transaction; }
            set { _transaction = (SqlCeTransaction)value; }
        }

        public override void Cancel()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqlCeParameter();
        }

        public override void Prepare()
        {
            CheckConnection("Prepare");
        }

        private void CheckConnection(string method)
        {
            if (_connection == null)
                throw new InvalidOperationException(method + ": Connection property has not been initialized.");
            if (_connection.State != ConnectionState.Open)
                throw new InvalidOperationException(method + " requires an open and available Connection. The connection's current state is " + _connection.State + ".");
        }

        private SqliteCommand CreateSqlite(string method)
        {
            CheckConnection(method);
            if (CommandType != CommandType.Text)
                throw new NotSupportedException("Only CommandType.Text is supported.");
            SqliteCommand cmd = _connection.Inner.CreateCommand();
            cmd.CommandText = TextColumnsCaseInsensitive(CommandText);
            SqlCeTransaction t = _transaction ?? _connection.ActiveTransaction;
            if (t != null && t.Inner != null)
                cmd.Transaction = t.Inner;
            foreach (SqlCeParameter p in _parameters.Items)
                cmd.Parameters.Add(p.ToSqlite());
            return cmd;
        }

        private static readonly Regex TableDefinition = new Regex(@"^\s*(CREATE|ALTER)\s+TABLE\b", RegexOptions.IgnoreCase);
        private static readonly Regex TextColumn = new Regex(@"(?<=(\(|,|\bADD\b|\bCOLUMN\b)\s*(\w+|\[[^\]]*\]|""[^""]*"")\s+)(n?varchar|n?char|n?text)\b(?>(\s*\(\s*(\d+|max)\s*\))?)(?!\s+COLLATE\b)", RegexOptions.IgnoreCase);

        /// <summary>The text columns of a table the caller defines compare without regard to case, as SQL Server
        /// Compact's are unless the database is made case-sensitive (no caller asks for that).</summary>
        private static string TextColumnsCaseInsensitive(string commandText)
        {
            if (commandText == null || !TableDefinition.IsMatch(commandText))
                return commandText;
            return TextColumn.Replace(commandText, "$0 COLLATE NOCASE");
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = CreateSqlite("ExecuteNonQuery"))
            {
                try
                {
                    return cmd.ExecuteNonQuery();
                }
                catch (SqliteException e)
                {
                    throw SqlCeException.From(e);
                }
            }
        }

        public new SqlCeDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            SqliteCommand cmd = CreateSqlite("ExecuteReader");
            try
            {
                SqliteDataReader reader = cmd.ExecuteReader(behavior & ~CommandBehavior.CloseConnection);
                return new SqlCeDataReader(cmd, reader, (behavior & CommandBehavior.CloseConnection) != 0 ? _connection : null);
            }
            catch (SqliteException e)
            {
                cmd.Dispose();
                throw SqlCeException.From(e);
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }

        public override object ExecuteScalar()
        {
            using (SqlCeDataReader reader = ExecuteReader())
            {
                return reader.Read() ? reader.GetValue(0) : null;
            }
        }
    }
}
