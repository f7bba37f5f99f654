/*
 * Runs time-triggered tasks gathered from task providers. A thread-pool timer calls CheckTasks
 * every five seconds and asynchronously dispatches each due task that is not already running.
 * Completion callbacks take a task off the running list and drop it from the task list when it has
 * no next time. A separate thread waits on four named Win32 events and, on any of the first three,
 * pauses the timer and lets every provider reconcile both lists; the fourth ends that thread.
 * _tasks and _runningTasks are shared by all these threads and are always locked _runningTasks
 * first, then _tasks.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Win32;
using Telranix.AddressBook.CommonUtil;

namespace Telranix.AddressBook.DataLayer.Schedule
{
    public class Scheduler
    {
        /// <summary>
        /// Handed to an interactive task so that the task itself reports completion; DispatchTask
        /// passes OnTaskComplete here.
        /// </summary>
        public delegate void UserInteractiveTaskCompleteDelegate(ITask task, bool success);
        
        private delegate bool DoSilentTaskDelegate();
        private delegate bool DoUserInteractiveTaskDelegate(UserInteractiveTaskCompleteDelegate deleg);

        public List<ITaskProvider> TaskProviders
        {
            get { return _taskProviders; }
            set { _taskProviders = value; }
        }

        List<ITaskProvider> _taskProviders = new List<ITaskProvider>();
        List<ITask> _tasks = new List<ITask>();
        List<ITask> _runningTasks = new List<ITask>();

        MidnightTimer _midnightTimer;
        Timer _timer;

        public const String NOVEL_DATABASE_CHANGED_EVENT = "NovelDatabaseChanged";
        const String NOVEL_MIDNIGHT_REACHED_EVENT = "NovelMidnightReached";
        const String NOVEL_SYSTIME_CHANGED_EVENT = "NovelSystimeChanged";
        public const String NOVEL_END_SCHEDULE_EVENT = "NovelEndSchedule";

        /// <summary>
        /// Copies the provider list and each provider's tasks as they are now; after this, only
        /// SynchronizeTasks adds tasks.
        /// </summary>
        public Scheduler(List<ITaskProvider> providers)
        {
            foreach(ITaskProvider p in providers)
            {
                _taskProviders.Add(p);
                _tasks.AddRange(p.Tasks);
            }
        }

        /// <summary>
        /// Call once, because each call starts another timer and another sync thread. The timer
        /// fires at once and then every 5000 ms. The sync thread is a foreground thread and runs
        /// until NOVEL_END_SCHEDULE_EVENT is signaled.
        /// </summary>
        public void Run()
        {
            TimerCallback callback = new TimerCallback(CheckTasks);
            _timer = new Timer(callback, this, 0, 5000);

            Thread syncThread = new Thread(new ThreadStart(SynchronizeTasksThread));
            syncThread.Start();
        }

        /// <summary>
        /// -1 is Timeout.Infinite for both due time and period, which disables the timer; Resume
        /// re-arms it to fire at once and then every 5000 ms.
        /// </summary>
        void Stop()
        {
            _timer.Change(-1, -1);
        }

        void Resume()
        {
            _timer.Change(0, 5000);
        }

        void SynchronizeTasksThread()
        {
            // Auto-reset named events that start unsignaled, indexed so that the wait result
            // WAIT_OBJECT_0 + i tells which one fired.
            IntPtr[] syncEvents = new IntPtr[4];

            syncEvents[0] = Win32APIs.CreateEvent(IntPtr.Zero, false, false, NOVEL_DATABASE_CHANGED_EVENT);
            ErrorAssert.IsTrue(syncEvents[0] != (IntPtr)0, "Create Event Failed");

            syncEvents[1] = Win32APIs.CreateEvent(IntPtr.Zero, false, false, NOVEL_MIDNIGHT_REACHED_EVENT);
            ErrorAssert.IsTrue(syncEvents[1] != (IntPtr)0, "Create Event Failed");

            syncEvents[2] = Win32APIs.CreateEvent(IntPtr.Zero, false, false, NOVEL_SYSTIME_CHANGED_EVENT);
            ErrorAssert.IsTrue(syncEvents[2] != (IntPtr)0, "Create Event Failed");

            syncEvents[3] = Win32APIs.CreateEvent(IntPtr.Zero, false, false, NOVEL_END_SCHEDULE_EVENT);
            ErrorAssert.IsTrue(syncEvents[3] != (IntPtr)0, "Create Event Failed");

            // The midnight timer and the time-change handler only signal events 1 and 2; the
            // reconciliation itself always runs on this thread.
            _midnightTimer = new MidnightTimer();
            _midnightTimer.TimeReached += new TimeReachedEventHandler(MidnightTimer_TimeReached);
            _midnightTimer.Start();

            EventHandler timeChangeHandler = new EventHandler(SystemEvents_TimeChanged);
            SystemEvents.TimeChanged += timeChangeHandler;
            while (true)
            {
                uint res = Win32APIs.WaitForMultipleObjects((uint)syncEvents.Length, syncEvents, false, Win32APIs.INFINITE);
                    
                // Any result other than indexes 0 to 2 leaves the loop: index 3 (end schedule) as
                // well as a failed wait.
                if ((res != (Win32APIs.WAIT_OBJECT_0 + 0)) &&
                    (res != (Win32APIs.WAIT_OBJECT_0 + 1)) &&
                    (res != (Win32APIs.WAIT_OBJECT_0 + 2)))
                {
                    break;
                }
                
                // The timer is paused so no new CheckTasks starts while providers rewrite the
                // lists; a CheckTasks already running is held off by the locks.
                Stop();
                lock (_runningTasks)
                {
                    lock (_tasks)
                    {
                        foreach (ITaskProvider taskProvider in TaskProviders)
                        {
                            taskProvider.SynchronizeTasks(_tasks, _runningTasks);
                        }
                    }
                }
                Resume();
            }
            Stop();
    
            SystemEvents.TimeChanged -= timeChangeHandler;
            _midnightTimer.Stop();

            Win32APIs.CloseHandle(syncEvents[0]);
            Win32APIs.CloseHandle(syncEvents[1]);
            Win32APIs.CloseHandle(syncEvents[2]);
            Win32APIs.CloseHandle(syncEvents[3]);
        }

        void MidnightTimer_TimeReached(DateTime Time)
        {
            // The handles exist only inside SynchronizeTasksThread, so this reopens the event by
            // name; if it does not exist yet, OpenEvent returns zero and nothing is signaled.
            IntPtr synchEvent = Win32APIs.OpenEvent(Win32APIs.EVENT_ALL_ACCESS, false, NOVEL_MIDNIGHT_REACHED_EVENT);
            if (synchEvent != (IntPtr)0)
            {
                Win32APIs.SetEvent(synchEvent);
                Win32APIs.CloseHandle(synchEvent);
            }
        }

        void SystemEvents_TimeChanged(object sender, EventArgs e)
        {
            IntPtr synchEvent = Win32APIs.OpenEvent(Win32APIs.EVENT_ALL_ACCESS, false, NOVEL_SYSTIME_CHANGED_EVENT);
            if (synchEvent != (IntPtr)0)
            {
                Win32APIs.SetEvent(synchEvent);
                Win32APIs.CloseHandle(synchEvent);
            }

            // The midnight timer is restarted after a clock change even when the event could not
            // be opened.
            _midnightTimer.Stop();
            _midnightTimer.Start();
        }

        [STAThread]
        void CheckTasks(Object state)
        {
            lock (_runningTasks)
            {
                lock (_tasks)
                {
                    foreach (ITask task in _tasks)
                    {
                        // Example: at 10:42:37 nowMinute is 10:42:00, so a task due at 10:42 is
                        // dispatched on this tick and one due at 10:43 waits for a later tick.
                        DateTime now = DateTime.Now;
                        
                        //task time only extends to minute,
                        //doesn't take second and millisecond into account
                        DateTime nowMinute = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
                        // A task still running from an earlier check is not dispatched again.
                        if (task.Trigger.OcurrsWhen <= nowMinute && !IsTaskRunning(task))
                        {
                            //dispatch task
                            DispatchTask(task);

                            // The task is marked running right after dispatch. Its completion
                            // callback runs on another thread but must wait for both locks until
                            // this loop ends, so the list is never changed during the enumeration.
                            _runningTasks.Add(task);
                        }
                    }
                }
            }
        }

        bool IsTaskRunning(ITask task)
        {
            return _runningTasks.Contains(task);
        }

        void OnTaskAsyncComplete(IAsyncResult ar)
        {
            // AsyncState is the delegate itself, passed as BeginInvoke's second argument, and its
            // Target is the task whose DoSilent it wraps. EndInvoke completes the call and
            // rethrows any exception from DoSilent.
            DoSilentTaskDelegate deleg = (DoSilentTaskDelegate)ar.AsyncState;
            deleg.EndInvoke(ar);

            ITask task = deleg.Target as ITask;
            this.OnTaskComplete(task, true);
        }

        /// <summary>
        /// Runs on a thread-pool thread for silent tasks and is called by the task itself for
        /// interactive ones. A task with a next time stays in _tasks and can be dispatched again
        /// once it is off the running list and its trigger time is reached.
        /// </summary>
        void OnTaskComplete(ITask completedTask, bool success)
        {
            completedTask.OnTaskComplete();

            lock (_runningTasks)
            {
                lock (_tasks)
                {
                    if (!completedTask.HasNextTime)
                    {
                        _tasks.Remove(completedTask);
                    }
                    _runningTasks.Remove(completedTask);
                }
            }
        }

        void DispatchTask(ITask task)
        {
            // Interactive tasks receive OnTaskComplete and report completion themselves; silent
            // tasks are completed through OnTaskAsyncComplete when DoSilent returns.
            if (task.IsUserInteractiveDo)
            {
                DoUserInteractiveTaskDelegate userDeleg = new DoUserInteractiveTaskDelegate(task.DoInteractively);

                userDeleg.BeginInvoke(OnTaskComplete, null, null);
            }
            else
            {
                DoSilentTaskDelegate silentDeleg = new DoSilentTaskDelegate(task.DoSilent);
                silentDeleg.BeginInvoke(OnTaskAsyncComplete, silentDeleg);
            }
        }
    }
}
