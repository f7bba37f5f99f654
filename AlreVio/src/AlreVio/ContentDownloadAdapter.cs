/*
 * Downloads ESD content, either by calling the content's own Download directly or by running the
 * content's download on a background thread while the calling thread polls and reports a progress
 * value. In the threaded path the worker gets the content cast to ZenmezoContent and calls its
 * Download with this adapter, which is the worker's only reference back to the polling loop. The
 * loop in Download watches Count, FinishCount and the finish event, all public to the worker.
 * After each finish signal it restarts a two-minute slow-network timer and sets the begin event.
 * Progress climbs one step per poll toward a cap: 40 before the first finish, then size-weighted
 * caps up to 100.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AlreVio.Windows;

namespace AlreVio
{
    public class ContentDownloadAdapter
    {
        /// <summary>
        /// Receives CurrentProgress, invoked from the polling loop on the thread that called
        /// DownloadContentAsync, and only when the value has changed.
        /// </summary>
        public delegate void DownloadProgressChanged(int progress);

        /// <summary>
        /// Cap before the first finish is seen; later caps are spread between this value and
        /// ProgressMaxValue. These statics are shared by every adapter instance.
        /// </summary>
        public static int ProgressFinishFirstMaxValue = 40;
        public static int ProgressMaxValue = 100;
        public static int ProgressChangeStep = 1;

        #region Download Event

        /// <summary>
        /// Created signaled so the first wait passes at once; auto-reset, so each Set releases one
        /// waiter. Closed when the polling loop ends.
        /// </summary>
        private AutoResetEvent BeginDownloadEvent
        {
            get;
            set;
        }

        /// <summary>
        /// Polled by the loop with a zero timeout; a successful poll consumes the signal because
        /// the event auto-resets.
        /// </summary>
        private AutoResetEvent FinishDownloadEvent
        {
            get;
            set;
        }

        #endregion

        #region Count and Progress Statistic

        /// <summary>
        /// Starts at 1; the polling loop stops once FinishCount equals this value.
        /// </summary>
        public int Count
        {
            get;
            set;
        }

        public int FinishCount
        {
            get;
            set;
        }

        /// <summary>
        /// Sizes used to split the range above ProgressFinishFirstMaxValue. Only read the first
        /// time a cap is needed after FinishCount passes zero, because the caps are computed once.
        /// </summary>
        public List<int> DownloadSizeList
        {
            get;
            set;
        }

        /// <summary>
        /// Reset after changing DownloadSizeList
        /// </summary>
        private List<int> DownloadDependencyMaxValues
        {
            get;
            set;
        }

        /// <summary>
        /// Starts at 5 and only ever grows, up to the current cap.
        /// </summary>
        public int CurrentProgress
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Returns true at once if the content is already ready. If the server check fails it
        /// returns false with no message; only a failed Download shows the localized error.
        /// </summary>
        public static bool DownloadContent(ContentManagement.Interface.IEsdContent tii)
        {
            bool result = false;
            if (!tii.IsReady)
            {
                if (ContentBroswer.Core.ESDConnectionManager.CheckESDServerConnected())
                {
                    if (tii.Download())
                    {
                        result = true;
                    }
                    else
                    {
                        string msg = App.StrDict["strDownloadGraphicFail"];
                        StyleMessageBox.Show(msg);
                    }
                }
            }
            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Same outcomes as DownloadContent, but a fresh adapter runs the download on a worker
        /// thread while this thread polls. callback may be null, in which case no progress is
        /// reported.
        /// </summary>
        public static bool DownloadContentAsync(ContentManagement.Interface.IEsdContent tii, ContentDownloadAdapter.DownloadProgressChanged callback)
        {
            bool result = false;
            if (!tii.IsReady)
            {
                if (ContentBroswer.Core.ESDConnectionManager.CheckESDServerConnected())
                {
                    ContentDownloadAdapter downloader = new ContentDownloadAdapter();
                    if (downloader.Download(tii, callback))
                    {
                        result = true;
                    }
                    else
                    {
                        string msg = App.StrDict["strDownloadGraphicFail"];
                        StyleMessageBox.Show(msg);
                    }
                }
            }
            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Private: instances exist only inside DownloadContentAsync, one per download.
        /// </summary>
        private ContentDownloadAdapter()
        {
            BeginDownloadEvent = new AutoResetEvent(true);
            FinishDownloadEvent = new AutoResetEvent(false);
            DownloadSizeList = null;
            DownloadDependencyMaxValues = null;

            CurrentProgress = 5;
            Count = 1;
            FinishCount = 0;
        }

        /// <summary>
        /// Blocks without a timeout; the overloads taking milliseconds return false on timeout, and
        /// 0 turns them into a non-blocking poll.
        /// </summary>
        public bool WaitBeginEvent()
        {
            return BeginDownloadEvent.WaitOne();
        }

        public bool WaitFinishEvent()
        {
            return FinishDownloadEvent.WaitOne();
        }

        public bool WaitBeginEvent(int milliseconds)
        {
            return BeginDownloadEvent.WaitOne(milliseconds);
        }

        public bool WaitFinishEvent(int milliseconds)
        {
            return FinishDownloadEvent.WaitOne(milliseconds);
        }

        public bool SetBeginEvent()
        {
            return BeginDownloadEvent.Set();
        }

        public bool SetFinishEvent()
        {
            return FinishDownloadEvent.Set();
        }

        /// <summary>
        /// Worker-thread entry point; passing this gives the content access to the events and
        /// counters the loop watches.
        /// </summary>
        private void DownloadThread(object param)
        {
            var graph = param as ZenmezoContent;
            Thread.Sleep(500);
            graph.Download(this);
        }

        private bool Download(ContentManagement.Interface.IEsdContent tii, ContentDownloadAdapter.DownloadProgressChanged callback)
        {
            // Background thread, so it does not keep the process alive if the application exits
            // mid-download.
            Thread download = new Thread(new ParameterizedThreadStart(this.DownloadThread));
            download.IsBackground = true;
            download.Start(tii);

            // Start of the two-minute window for the slow-network prompt; reset whenever a finish
            // signal is consumed.
            var currentTime = DateTime.Now;
            var showSlowInternetMessageFlag = false;
            while (true)
            {
                if (callback != null)
                {
                    // The callback fires only when CalCurrentProgress actually moved the value, so
                    // a stalled cap produces no repeated calls.
                    if (CalCurrentProgress())
                    {
                        callback(CurrentProgress);
                    }
                }

                if (Count == FinishCount)
                {
                    break;
                }

                // Asks at most once per download. Yes ends the loop early without waiting for the
                // worker; No suppresses further prompts.
                if (!showSlowInternetMessageFlag && currentTime.AddMinutes(2D) < DateTime.Now)
                {
                    string strMessage = App.StrDict["strSlowInternet"];
                    System.Windows.MessageBoxResult result = StyleMessageBox.Show(strMessage, null, System.Windows.MessageBoxButton.YesNo);
                    if (System.Windows.MessageBoxResult.Yes == result)
                    {
                        break;
                    }
                    else
                    {
                        showSlowInternetMessageFlag = true;
                    }
                }

                // Consuming a finish signal restarts the timer and releases the next begin wait.
                if (WaitFinishEvent(0))
                {
                    currentTime = DateTime.Now;
                    this.SetBeginEvent();
                }

                Thread.Sleep(50);
            }

            // Both events are closed here once the loop ends. The result is tii.IsReady, so an
            // early exit from the prompt returns whatever state the content has reached.
            BeginDownloadEvent.Close();
            FinishDownloadEvent.Close();

            // download finish
            return tii.IsReady;
        }

        /// <summary>
        /// Raises CurrentProgress by ProgressChangeStep without passing the cap for the current
        /// stage and reports whether it changed. Example: with FinishCount 0 it goes 5, 6, ... 40
        /// and then returns false until a finish arrives. With FinishCount 1 it climbs toward
        /// DownloadDependencyMaxValues[0].
        /// </summary>
        private bool CalCurrentProgress()
        {
            // make sure every time is bigger

            int max = 0;
            bool result = false;

            if (1 > FinishCount)
            {
                max = ContentDownloadAdapter.ProgressFinishFirstMaxValue;
            }
            else
            {
                CalDependencyDownloadMaxValues();
                max = DownloadDependencyMaxValues[FinishCount - 1];
            }

            int temp = Math.Min(CurrentProgress + ContentDownloadAdapter.ProgressChangeStep, max);
            if (temp != CurrentProgress)
            {
                CurrentProgress = temp;
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Builds the caps once; later calls return early. A null size list gives the single cap
        /// 100. Example with sizes [10, 30] (sum 40), in integer arithmetic: 40+60*10/40=55, then
        /// 40+60*40/40=100, then a trailing 100. FinishCount 1 caps at 55, and FinishCount 2 caps
        /// at 100.
        /// </summary>
        private void CalDependencyDownloadMaxValues()
        {
            if (DownloadDependencyMaxValues != null)
            {
                return;
            }

            DownloadDependencyMaxValues = new List<int>();

            if (DownloadSizeList == null)
            {
                DownloadDependencyMaxValues.Add(ContentDownloadAdapter.ProgressMaxValue);
                return;
            }

            // calculate
            int sum = DownloadSizeList.Sum();
            int tempSum = 0;
            foreach (int size in DownloadSizeList)
            {
                tempSum += size;
                DownloadDependencyMaxValues.Add(ContentDownloadAdapter.ProgressFinishFirstMaxValue + (ContentDownloadAdapter.ProgressMaxValue - ContentDownloadAdapter.ProgressFinishFirstMaxValue) * tempSum / sum);
            }

            DownloadDependencyMaxValues.Add(ContentDownloadAdapter.ProgressMaxValue);
        }
    }
}
