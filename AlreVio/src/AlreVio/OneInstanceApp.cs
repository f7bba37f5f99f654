/*
 * Detects whether another copy of the program is running by creating a named global mutex, then
 * informs the user or brings the other copy forward. IsAlreadyRunning must run first: it keeps the
 * mutex in a static field that Close later disposes, and calls ShowMessage, which writes to the
 * event log through WriteLog.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using AlreVio.Windows;
using Telranix.PrintArtist.InterOp;

namespace AlreVio
{
    /// <summary>
    /// OneInstanceApp prevent new design comes in till terminating old one
    /// </summary>
    class OneInstanceApp
    {
        private const string MutexName2013 = "Global\\5CABD200-26F1-44E3-A6DD-6CE9985B66A5";
        private const string MutexNameSelect = "Global\\824BB2FB-1C86-4AF2-B445-B317E294D8AB";

        [DllImport("user32", CharSet = CharSet.Auto)]
        static extern int SetForegroundWindow(IntPtr handle);
        
        public static bool IsAlreadyRunning()
        {
            bool            run = false;
            bool            created = false;
            bool            bIsSelect = ConfigReader.IsZENMEZOSelect;
            String          strCreatedName;
            
            // The ZENMEZOSelect configuration uses its own mutex name, so each configuration
            // detects only copies of itself.
            if (bIsSelect == true)
                strCreatedName = MutexNameSelect;
            else 
                strCreatedName = MutexName2013;
            try
            {
                // When created is true this process got initial ownership; it releases it at once
                // but keeps the handle, so the name stays alive and later starts get created as
                // false until Close.
                mutex = new System.Threading.Mutex(true, strCreatedName ,out created);
                if(created == true)
                {
                    mutex.ReleaseMutex();
                }
            }
            catch(System.UnauthorizedAccessException)
            {
                // Being denied access to an existing mutex of that name also counts as another
                // copy running.
                run = true;
            }
            run |= (!created);
            if (run) ShowMessage();
            return run;
        }

        public static void Close()
        {
            if (mutex != null)
                mutex.Close();
        }

        private const string LogSourceName = "Windows Error Reporting";
        private static EventLog eventLog;

        /// <summary>
        /// Log the event
        /// </summary>
        private static void WriteLog(string message)
        {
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
                // do nothing
            }
        }

        /// <summary>
        /// Show message "An instance of the program is already running."
        /// </summary>
        private static void ShowMessage()
        {
            Process      current = Process.GetCurrentProcess();
            Process[]    running = Process.GetProcessesByName(current.ProcessName);

            // Matching is by process name; if no other process shares it, nothing is shown or
            // logged even though run is true.
            if (running.Length < 2) return;

            string messageRunByOtherUser = App.StrDict["strProgramRunByOtherUser"];

            string messageRunAlready = App.StrDict["strProgramRunAlready"];

            foreach (Process p in running)
            {
                // Only the first other process found is handled: one in another session gets a
                // message box and a log entry, one in this session is logged and its main window
                // brought to the front.
                if (p.Id != current.Id)
                {
                    if (current.SessionId != p.SessionId)
                    {
                        StyleMessageBox.Show(messageRunByOtherUser);
                        WriteLog(messageRunByOtherUser);
                    }
                    else
                    {
                        WriteLog(messageRunAlready);
                        SetForegroundWindow(p.MainWindowHandle);
                    }
                    return ;
                }
            }
        }
        static Mutex mutex;
    }
}
