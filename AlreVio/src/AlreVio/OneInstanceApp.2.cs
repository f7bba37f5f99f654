using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using Telranix.PrintArtist.InterOp;
using AlreVio.Windows;

namespace AlreVio
{
    /// <summary>
    /// Single-instance guard. A named mutex in the Global namespace is visible across all sessions
    /// on the machine, so copies run by other users are detected too.
    /// </summary>
    internal class OneInstanceApp
    {
        private const string MutexName2013 = "Global\\5CABD200-26F1-44E3-A6DD-6CE9985B66A5";
        private const string MutexNameSelect = "Global\\824BB2FB-1C86-4AF2-B445-B317E294D8AB";
        private const string LogSourceName = "Windows Error Reporting";

        private static Mutex mutex;
        private static EventLog eventLog;

        /// <summary>
        /// Make the sure the app is run only once, never twice. Display a message box when
        /// the application is already running.
        /// </summary>
        public static bool IsAlreadyRunning()
        {
            bool result = false;
            bool new_mutex = false;
            
            try
            {
                // Each edition uses its own mutex name, so one edition never blocks the other.
                if (ConfigReader.IsZENMEZOSelect)
                    mutex = new Mutex(true, MutexNameSelect, out new_mutex);
                else
                    mutex = new Mutex(true, MutexName2013, out new_mutex);
                
                // Ownership is released straight away. The open handle alone keeps the named mutex
                // alive until Close, and that handle is what later starts detect.
                if (new_mutex)
                    mutex.ReleaseMutex();
            }

            catch (UnauthorizedAccessException) // probably not our service running try other users
            {
                // The mutex exists but cannot be opened from this account, which is treated as
                // already running.
                result = true;
            }

            result = result || !new_mutex;

            if (result)
            {
                ShowMessage();
            }
            return result;
        }

        public static void Close()
        {
            if (mutex != null)
                mutex.Close();
        }

        /// <summary>
        /// At least on some operating systems an attempt to start a new instance of the application
        /// results program destruction as it didn't reach the main() procedure.
        /// If there is other running instance of app the windows error handler write a log about 
        /// the instance and doesn't reach windows form handles exceptions
        /// message. 
        /// To avoid such behavior we write a log about other running instance manually
        /// </summary>
        private static void WriteLog(string message)
        {
            // Logging failures are swallowed so that they cannot stop startup.
            try
            {
                if (eventLog == null)
                {
                    eventLog = new EventLog();
                    eventLog.Source = LogSourceName;
                }
                eventLog.WriteEntry(message, EventLogEntryType.Warning);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Display message when the user wants to start the second 
        /// instance of PA
        /// </summary>
        private static void ShowMessage()
        {
            Process process = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(process.ProcessName);

            // The check goes by process name. If no other process has this name, nothing is shown,
            // even when the mutex said a copy is running.
            if (processes.Length < 2)
                return;

            string message_other_user = App.StrDict["strProgramRunByOtherUser"];
            string message_same_user = App.StrDict["strProgramRunAlready"];

            foreach (Process running in processes)
            {
                if (running.Id != process.Id)
                {
                    // A copy in another session gets a message box. A copy in this session is
                    // brought to the front without a message.
                    if (process.SessionId != running.SessionId)
                    {
                        StyleMessageBox.Show(message_other_user);
                        WriteLog(message_other_user);
                    }
                    else
                    {
                        WriteLog(message_same_user);
                        SetForegroundWindow(running.MainWindowHandle);
                    }
                    return;
                }
            }
        }

        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern int SetForegroundWindow(IntPtr handle);
    }
}
