// Stand-in for SQL Server Compact's SqlCeTransaction, over a Microsoft.Data.Sqlite transaction.
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeTransaction : DbTransaction
    {
        private SqlCeConnection _connection;
        private SqliteTransaction _inner;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner)
        {
            _connection = connection;
            _inner = inner;
        }

        internal SqliteTransaction Inner { get { return _inner; } }

        protected override DbConnection DbConnection { get { return _connection; } }

        public override IsolationLevel IsolationLevel { get { return _inner != null ? _inner.IsolationLevel : IsolationLevel.Unspecified; } }

        public override void Commit()
        {
            if (_inner == null)
                throw new InvalidOperationException("The transaction has already been committed or rolled back.");
            try
            {
                _inner.Commit();
            }
            catch (SqliteException e)
            {
                throw SqlCeException.From(e);
            }
            Finish();
        }

        public override void Rollback()
        {
            if (_inner == null)
                throw new InvalidOperationException("The transaction has already been committed or rolled back.");
            try
            {
                _inner.Rollback();
            }
            catch (SqliteException e)
            {
                throw SqlCeException.From(e);
            }
            Finish();
        }

        private void Finish()
        {
            if (_inner != null)
            {
                _inner.Dispose();
                _inner = null;
            }
            if (_connection != null && _connection.ActiveTransaction == this)
                _connection.ActiveTransaction = null;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing a transaction that was neither committed nor rolled back rolls it back.
            if (disposing)
                Finish();
            base.Dispose(disposing);
        }
    }
}
