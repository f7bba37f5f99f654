/*
 * Holds pending thumbnail requests newest-first in a list capped at MaxLengthOfQueue, and every
 * member locks on the instance. Pushing an item that is already present moves it to the front
 * instead of duplicating it. Pops take from the front, so the most recently requested items are
 * served first while the oldest fall off the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BrowserUtil
{
  /// <summary>
  /// Thread-safe stack for unloaded items.
  /// </summary>
  class RequestStack
  {
    List<IDownloadableThumbnail> _stack = new List<IDownloadableThumbnail>();

    public int MaxLengthOfQueue { get; set; }

    /// <summary>
    /// Thread-safe push
    /// </summary>
    /// <param name="item"></param>
    public void Push(IDownloadableThumbnail item)
    {
      lock (this)
      {
        // Removing first keeps each item in the list at most once; re-pushing a queued item moves
        // it to the front and leaves the count unchanged.
        _stack.Remove(item);
        // With a cap of 100 and 100 items queued, the item at index 99 is dropped and the new one
        // goes to index 0, so the length stays at 100.
        if (_stack.Count == this.MaxLengthOfQueue)
        {
          _stack.RemoveAt(_stack.Count - 1); // drop the last
        }
        _stack.Insert(0, item); // add to first position
      }
    }

    /// <summary>
    /// Thread-safe pushes 
    /// </summary>
    /// <param name="items"></param>
    public void Push(List<IDownloadableThumbnail> items)
    {
      if (items.Count == 0)
      {
        return;
      }

      lock (this)
      {
        foreach (var item in items)
        {
          _stack.Remove(item);
        }

        // Unlike the single push, this drops overflow from the new items rather than the old ones.
        // With a cap of 100, 98 items queued and 5 new items, only the first 2 new ones are
        // inserted at the front, in their given order.
        if (_stack.Count < this.MaxLengthOfQueue)
        {
          _stack.InsertRange(0, items.GetRange(0, Math.Min(items.Count, this.MaxLengthOfQueue - _stack.Count)));
        }
      }
    }

    /// <summary>
    /// Thread-safe pop
    /// </summary>
    /// <returns></returns>
    public IDownloadableThumbnail Pop()
    {
      lock (this)
      {
        if (_stack.Count==0)
        {
          return null;
        }

        IDownloadableThumbnail dp = _stack[0];
        _stack.RemoveAt(0);

        return dp;
      }
    }

    public List<IDownloadableThumbnail> Pop(int prefCount)
    {
      lock (this)
      {
        // Returns null rather than an empty list, and the pump tests for that null; a prefCount of
        // 0 also yields null.
        if (_stack.Count == 0 || prefCount==0)
        {
          return null;
        }

        // A prefCount of 4 with 3 items queued returns those 3 and empties the stack.
        var dps = _stack.GetRange(0, Math.Min(prefCount, _stack.Count));
        _stack.RemoveRange(0, dps.Count);


        return dps;
      }
    }

    /// <summary>
    /// Thread-safe remove
    /// </summary>
    public void Clear()
    {
      lock (this)
      {
        _stack.Clear();
      }
    }

  }
}
