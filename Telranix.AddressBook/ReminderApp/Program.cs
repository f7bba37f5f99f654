using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows;
using Telranix.AddressBook.CommonUtil;
using Telranix.AddressBook.DataLayer;
using Telranix.AddressBook.DataLayer.DataObject;
using Telranix.AddressBook.DataLayer.Schedule;

namespace Telranix.AddressBook.ReminderApp
{
    /// <summary>
    /// The reminder program: it owns the named event ReminderAppRunning, runs the Scheduler with
    /// the ReminderTaskProvider over the address book's database and shows due reminders, until
    /// the event ReminderAppTerminate is signalled (which also ends the scheduler through
    /// NovelEndSchedule).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // One instance at a time: a running one owns the event.
            IntPtr running = Win32APIs.OpenEvent(Win32APIs.EVENT_ALL_ACCESS, false, AddressBookCore.REMINDER_APP_EVENT_NAME);
            if (IntPtr.Zero != running)
            {
                Win32APIs.CloseHandle(running);
                return;
            }
            running = Win32APIs.CreateEvent(IntPtr.Zero, false, false, AddressBookCore.REMINDER_APP_EVENT_NAME);
            IntPtr terminate = Win32APIs.CreateEvent(IntPtr.Zero, false, false, AddressBookCore.REMINDER_APP_TERMINATE);
            IntPtr endSchedule = Win32APIs.CreateEvent(IntPtr.Zero, false, false, Scheduler.NOVEL_END_SCHEDULE_EVENT);

            Directory.CreateDirectory(Configuration.AddressBookDBFilePath);
            DataObjectManager.Initialize(new Db(new SqlCeDbImp(
                new SqlCeDbImp.ConnectionInfo(Configuration.AddressBookDBFileName, string.Empty))));

            // The reminders are shown in StyleMessageBox windows on this thread's dispatcher.
            Application app = new Application();
            app.ShutdownMode = ShutdownMode.OnExplicitShutdown;

            Scheduler scheduler = new Scheduler(new List<ITaskProvider> { new ReminderTaskProvider() });
            scheduler.Run();

            Thread terminateThread = new Thread(delegate()
            {
                Win32APIs.WaitForSingleObject(terminate, Win32APIs.INFINITE);
                Win32APIs.SetEvent(endSchedule);
                app.Dispatcher.BeginInvoke(new Action(delegate { app.Shutdown(); }));
            });
            terminateThread.IsBackground = true;
            terminateThread.Start();

            app.Run();

            Win32APIs.CloseHandle(endSchedule);
            Win32APIs.CloseHandle(terminate);
            Win32APIs.CloseHandle(running);
        }
    }
}
