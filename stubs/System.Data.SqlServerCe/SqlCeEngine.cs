// Stand-in for SQL Server Compact's SqlCeEngine: CreateDatabase makes a new, empty SQLite file at the
// connection string's Data Source and, as SQL Server Compact does, refuses a file that already exists.
using System;
using System.IO;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeEngine : IDisposable
    {
        public SqlCeEngine(string connectionString)
        {
            LocalConnectionString = connectionString;
        }

        public string LocalConnectionString { get; set; }

        public void CreateDatabase()
        {
            string path = SqlCeConnection.GetDataSource(LocalConnectionString);
            if (string.IsNullOrEmpty(path))
                throw new ArgumentException("The connection string has no Data Source.");
            if (File.Exists(path))
                throw new SqlCeException("The database file already exists. [ Data Source = " + path + " ]");
            try
            {
                using (SqliteConnection conn = SqlCeConnection.CreateSqlite(path, SqliteOpenMode.ReadWriteCreate))
                {
                    conn.Open();
                    using (SqliteCommand cmd = conn.CreateCommand())
                    {
                        // Writes the file header, so the new file is a database of its own.
                        cmd.CommandText = "PRAGMA user_version = 1";
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (SqliteException e)
            {
                throw SqlCeException.From(e);
            }
        }

        public void Dispose()
        {
        }
    }
}
