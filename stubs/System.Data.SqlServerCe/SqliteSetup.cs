// Part of the SQL Server Compact stand-in: points SQLitePCLRaw at the e_sqlite3 native library once, before the
// first SQLite connection (what SQLitePCLRaw's bundle would do). On Windows the library sits in the output folder
// under runtimes\win-<arch>\native, where .NET Framework does not look: it is loaded from there first.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace System.Data.SqlServerCe
{
    internal static class SqliteSetup
    {
        private static readonly object _lock = new object();
        private static bool _done;

        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string path);

        internal static void Init()
        {
            lock (_lock)
            {
                if (_done)
                    return;
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    string arch = Environment.Is64BitProcess ? "win-x64" : "win-x86";
                    string dll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "runtimes", arch, "native", "e_sqlite3.dll");
                    if (File.Exists(dll))
                        LoadLibrary(dll);
                }
                SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_e_sqlite3());
                _done = true;
            }
        }
    }
}
