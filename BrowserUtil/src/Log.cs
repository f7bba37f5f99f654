/*
 * Collects timestamped messages in memory from any thread. On WriteToFile it writes them sorted by
 * time as tab-separated lines to a fixed path, replacing the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace BrowserUtil
{
  public class Log
  {
    class Record
    {
      public DateTime time;
      public string message;
    }

    static List<Record> _logs = new List<Record>();

    public static void AddLogRecord(string msg)
    {
      lock (_logs)
      {
        _logs.Add(new Record() { time = DateTime.Now, message = msg });
      } // lock
    }

    public static void WriteToFile()
    {
      List<Record> sorted;
      lock (_logs)
      {
        // The sorted copy is taken under the lock, so building and writing the file happen outside
        // it and do not block callers adding records.
        sorted = _logs.OrderBy(item => item.time).ToList();
      } // lock
      StringBuilder text = new StringBuilder();
      foreach (var item in sorted)
      {
        text.AppendFormat("{0}\t{1}\r\n", item.time.ToString(), item.message);
      }
      File.WriteAllText(@"d:\browselog.txt", text.ToString());
    }
  }
}
