/*
 * Feeds thumbnail download requests from a bounded stack to pooled processors on a background pump
 * loop. AddRequests pushes items that are neither cached nor downloading onto RequestStack. The
 * BackgroundWorker loop waits on a manual-reset event, allocates a processor, pops up to
 * NumberOfItemsPerRequest items, queues them to DownloadThreadPool and sleeps PumpFrequency
 * milliseconds. StartPumpRequest and StopPumpRequest open and close that event, and stopping also
 * discards pending requests. _requestedItems remembers items already handed to a processor, so
 * their re-requests can be limited by failure count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.ComponentModel;



namespace BrowserUtil
{
  public class RequestManager
  {
    public int MaxConcurrentDownloadProcessor
    {
      get
      {
        return _threadPool.MaxConcurrentDownloadProcessor;
      }
      set
      {
        _threadPool.MaxConcurrentDownloadProcessor = value;
      }
    }

    /// <summary>
    /// Miliseconds between requests
    /// </summary>
    public int PumpFrequency { get; set; }

    /// <summary>
    /// Number of items per request
    /// </summary>
    public int NumberOfItemsPerRequest { get; set; }

    /// <summary>
    /// Threshhold of request stack
    /// </summary>
    public int MaxLengthOfQueue
    {
      get
      {
        return _stack.MaxLengthOfQueue;
      }
      set
      {
        _stack.MaxLengthOfQueue = value;
      }
    }

    BackgroundWorker _pumpthread = new BackgroundWorker();
    RequestStack _stack = new RequestStack();
    ManualResetEvent _signal = new ManualResetEvent(false);
    HashSet<IDownloadableThumbnail> _requestedItems = new HashSet<IDownloadableThumbnail>();
    DownloadThreadPool _threadPool = new DownloadThreadPool();
    IThumbnailProcessorFactory _processorFactory;
    /// <summary>
    /// Items that were already dispatched are requeued only while their FailedCount is below this.
    /// </summary>
    int MaxFailedCount = 5;

    public RequestManager(IThumbnailProcessorFactory factory)
    {
      _processorFactory = factory;
      _pumpthread.WorkerSupportsCancellation = true;
      _pumpthread.DoWork += new DoWorkEventHandler(_pumpthread_DoWork);

      SetDefaultProfile();

    }

    private void SetDefaultProfile()
    {
      // useful for general processor.
      this.MaxConcurrentDownloadProcessor = 5;
      this.PumpFrequency = 400;
      this.NumberOfItemsPerRequest = 4;
      this.MaxLengthOfQueue = 100;
    }

    /// <summary>
    /// StopPumpRequest runs first to clear stale requests. The worker is started only when idle,
    /// because RunWorkerAsync throws on a busy worker, and Set then releases the loop.
    /// </summary>
    public void StartPumpRequest()
    {
      StopPumpRequest();
      if (!_pumpthread.IsBusy)
      {
        _pumpthread.RunWorkerAsync();
      }
      _signal.Set();
    }

    /// <summary>
    /// Reset makes the pump loop block at WaitOne on its next pass; the worker thread itself keeps
    /// running.
    /// </summary>
    public void StopPumpRequest()
    {
      _stack.Clear();
      _signal.Reset();
    }

    public void AddRequests(List<IDownloadableThumbnail> items)
    {
      // Requests are ignored once the worker has been asked to cancel.
      if (_pumpthread.CancellationPending)
      {
        return;
      }

      foreach (IDownloadableThumbnail item in items)
      {
        if (!item.IsThumbnailCached && !item.IsDownloading)
        {
          bool crt;
          lock (_requestedItems) crt = _requestedItems.Contains(item);

          // New items always pass. An item dispatched before passes only below MaxFailedCount
          // failures: FailedCount 4 is requeued, 5 is not.
          if (!crt || (crt && item.FailedCount < MaxFailedCount))
          {
            _stack.Push(item);
          }
        }

      }
    }

    void _pumpthread_DoWork(object sender, DoWorkEventArgs e)
    {
      while (!_pumpthread.CancellationPending)
      {
        // Blocks while the signal is reset and passes straight through while it is set.
        _signal.WaitOne();       

        var processor = _threadPool.AllocateDownloadProcessor(_processorFactory);

        if (processor != null)
        {
          // Pop returns null on an empty stack; the processor is then recycled so it is not left
          // marked Allocated.
          var items = _stack.Pop(NumberOfItemsPerRequest);

          if (items != null)
          {
            lock (_requestedItems)
            {
              foreach (var item in items)
              {
                _requestedItems.Add(item);
              }
            }
            _threadPool.QueueDownload(processor, items);
          }
          else
          {
            _threadPool.RecycleDownloadProcessor(processor);
          }

        }

        // Also runs when allocation fails, which paces the retries.
        Thread.Sleep(PumpFrequency);
      }

    }

  }
}
