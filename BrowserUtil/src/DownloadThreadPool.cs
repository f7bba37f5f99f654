/*
 * Hands out thumbnail processors to the request pump, caps how many exist, and runs each batch of
 * items on the .NET thread pool. AllocateDownloadProcessor either creates a processor or reuses
 * one whose Allocated flag is clear. QueueDownload passes the processor and its items to
 * DownloadThreadProc. That proc clears the flag once Process returns or throws, so the processor
 * can be handed out again. The Allocated flag on each pooled processor is what the allocating
 * thread and the worker threads share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace BrowserUtil
{
  class DownloadThreadPool
  {
    public int MaxConcurrentDownloadProcessor { get; set; }

    List<IThumbnailProcessor> _pool = new List<IThumbnailProcessor>();

    class ThreadProcParameter
    {
      public IThumbnailProcessor Processor;
      public List<IDownloadableThumbnail> Items;
    }

    /// <summary>
    /// Returns null when at most one completion-port thread is free or when every pooled processor
    /// is busy; the caller then skips that round. With a cap of 5, pool sizes 0 to 4 create a new
    /// processor, and at size 5 the first processor with Allocated false is reused.
    /// </summary>
    public IThumbnailProcessor AllocateDownloadProcessor(IThumbnailProcessorFactory factory)
    {
      int workerThread;
      int completionPort;
      ThreadPool.GetAvailableThreads(out workerThread, out completionPort);

      // respect thread pool time-slot scheduling (its allocation mechanism still not good)
      if (completionPort <= 1)
      {
        return null;
      }

      IThumbnailProcessor allocatedProcessor = null;

      lock (_pool)
      {
        if (_pool.Count < this.MaxConcurrentDownloadProcessor)
        {
          allocatedProcessor = factory.CreateProcessor();
          allocatedProcessor.Allocated = true;
          _pool.Add(allocatedProcessor);
        }
        else if (_pool.Count == this.MaxConcurrentDownloadProcessor)
        {
          for (int index = 0; index < _pool.Count; index++)
          {
            if (!_pool[index].Allocated)
            {
              allocatedProcessor = _pool[index];
              allocatedProcessor.Allocated = true;
              break;
            }
          }
        }
        else
        {
          // If the cap was lowered below the pool size, this trims the surplus and allocates
          // nothing on this call. For example, a pool of 7 with a cap of 5 loses indices 5 and 6,
          // so the next call sees Count equal to the cap.
          _pool.RemoveRange(this.MaxConcurrentDownloadProcessor, _pool.Count - this.MaxConcurrentDownloadProcessor);
        }
      }

      return allocatedProcessor;
    }

    public void RecycleDownloadProcessor(IThumbnailProcessor processor)
    {
      processor.Allocated = false;
    }

    /// <summary>
    /// A null processor means allocation failed, so the items are not queued here.
    /// </summary>
    public void QueueDownload(IThumbnailProcessor processor, List<IDownloadableThumbnail> items)
    {
      if (processor == null)
      {
        return;
      }

      ThreadProcParameter param = new ThreadProcParameter();
      param.Processor = processor;
      param.Items = items;

      ThreadPool.QueueUserWorkItem(new WaitCallback(DownloadThreadProc), param);
    }

    /// <summary>
    /// ThreadProc for ThreadPool
    /// </summary>
    /// <param name="state"></param>
    void DownloadThreadProc(object state)
    {
      ThreadProcParameter param = state as ThreadProcParameter;
      if (param.Items == null || param.Items.Count == 0 || param.Processor == null)
      {
        return;
      }

      try
      {
        param.Processor.Process(param.Items);
      }
      catch
      {
      }
      finally
      {
        // Runs whether Process succeeds or throws, so a failing batch still returns its processor
        // to the pool.
        RecycleDownloadProcessor(param.Processor);
      }
    }
  }
}
