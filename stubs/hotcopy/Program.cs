// Stand-in for hotcopy.exe, the outside tool that backs up Firebird database files while the server
// runs; HotCopy_Shell starts it from its own folder with the arguments myProgram.BuildCommand writes.
// This one copies the source file(s) into the destination folder and reports, as the tool does, to
// the Application event log under the source "HotCopy", one tab-separated entry from "Backup started"
// on, which is what myProgram.ExecuteHotCopy reads back. Server, net type, consistency check, database
// test, e-mail and user need the database server or mail and are listed in the report as not done.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace HotCopy
{
    static class Program
    {
        private const string EventSource = "HotCopy";

        private static readonly string[] Keys =
        {
            "source", "destination", "servername", "nettype", "cc", "email", "description",
            "user", "password", "osauthentication", "dbtest"
        };

        static int Main(string[] args)
        {
            List<string> sources = new List<string>();
            List<string> notDone = new List<string>();
            string destination = "";
            string description = "";
            bool readingSources = false;

            // source="a" "b" destination="d" ...: the files after source= run up to the next option.
            foreach (string arg in args)
            {
                int eq = arg.IndexOf('=');
                string key = eq > 0 ? arg.Substring(0, eq).ToLowerInvariant() : "";
                if (Array.IndexOf(Keys, key) < 0)
                {
                    if (readingSources)
                        sources.Add(arg);
                    else
                        notDone.Add(arg);
                    continue;
                }
                readingSources = key == "source";
                string value = arg.Substring(eq + 1);
                if (key == "source")
                {
                    // source="" (the shell's empty box) names no database.
                    if (value != "")
                        sources.Add(value);
                }
                else if (key == "destination")
                    destination = value;
                else if (key == "description")
                    description = value;
                else if (key != "password")
                    notDone.Add(arg);
            }

            StringBuilder report = new StringBuilder();
            report.Append("Backup started " + DateTime.Now + "\t");
            if (description != "")
                report.Append("Description: " + description + "\t");
            int exitCode = 0;
            try
            {
                if (sources.Count == 0)
                    throw new ArgumentException("no source database given");
                if (destination == "")
                    throw new ArgumentException("no destination folder given");
                Directory.CreateDirectory(destination);
                foreach (string source in sources)
                {
                    string target = Path.Combine(destination, Path.GetFileName(source));
                    File.Copy(source, target, true);
                    report.Append("Copied " + source + " to " + target + " (" + new FileInfo(target).Length + " bytes)\t");
                }
                if (notDone.Count > 0)
                    report.Append("Not done by this stand-in: " + string.Join(" ", notDone.ToArray()) + "\t");
                report.Append("Backup finished " + DateTime.Now);
            }
            catch (Exception ex)
            {
                report.Append("Backup failed: " + ex.Message);
                exitCode = 1;
            }

            Console.WriteLine(report.ToString().Replace('\t', '\n'));
            if (!EventLog.SourceExists(EventSource))
                EventLog.CreateEventSource(EventSource, "Application");
            EventLog.WriteEntry(EventSource, report.ToString(),
                exitCode == 0 ? EventLogEntryType.Information : EventLogEntryType.Error);
            return exitCode;
        }
    }
}
