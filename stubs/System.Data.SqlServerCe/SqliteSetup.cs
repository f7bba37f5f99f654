// Part of the SQL Server Compact stand-in: points SQLitePCLRaw at the e_sqlite3 native library once, before the
// first SQLite connection (what SQLitePCLRaw's bundle would do).
namespace System.Data.SqlServerCe
{
    internal static class SqliteSetup
    {
        private static readonly object _lock = new object();
        private static bool _done;

        internal static void Init()
        {
            lock (_lock)
            {
                if (_done)
                    return;
                SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_e_sqlite3());
                _done = true;
            }
        }
    }
}
