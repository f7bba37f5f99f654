// Stand-in for SQL Server Compact's SqlCeException: every SQLite error met through this replacement is raised as one.
using System;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    [Serializable]
    public class SqlCeException : DbException
    {
        public SqlCeException(string message) : base(message)
        {
        }

        public SqlCeException(string message, Exception innerException) : base(message, innerException)
        {
            if (innerException is DbException db)
                HResult = db.ErrorCode;
        }

        internal static SqlCeException From(Microsoft.Data.Sqlite.SqliteException e)
        {
            return new SqlCeException(e.Message, e);
        }
    }
}
