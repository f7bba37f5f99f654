using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Parameters;
using ProgramInt;
using UCMController;

namespace Backend.Tests.ElvoTiaRuns
{
    /// <summary>A ProgramInterface over the stand-in machine as the operator sets it up: machine, reference cell on T24 1A01, UUTs on 1A02 (and 1A03).</summary>
    internal static class StandInMachine
    {
        public static ProgramInterface Open(bool twoUuts = false)
        {
            TestRig.Instance.Reset();
            string dir = Path.Combine(Path.GetTempPath(), "elvotia-runs-" + Guid.NewGuid().ToString("N"));
            var pi = new ProgramInterface(dir) { SamplePeriodMs = 10 };
            pi.NumberOfAverageReadings = 3;
            var jack = MachineParameters.JackList[0];
            pi.WriteMachineParas(new MachineParameters("M-1", 10000, "lbf", jack, 10000 / jack.Area), "Bench");
            // the stand-in's T24 1A01 reads a 25000 lbf cell at 2 mV/V
            pi.WriteCellParas(new LoadCellParameters("Ref", "R-1", "lbf", new[] { 0, 2.0 / 25000, 0, 0, 0, 0 }, new[] { 0, 12500.0, 0, 0, 0, 0 }, 25000));
            pi.MeterSearch(new List<(string, (string, string))> { ("T24", ("", "")) }, new List<(string, (string, string), Func<string, string, Task<double>>)>());
            pi.UpdateReferenceParas(new List<(string, string)> { ("1A01", "Ref") });
            var uuts = new List<(string, string, double, string, string)> { ("UUT-A", "1A02", 10000, "lbf", "mV/V") };
            if (twoUuts) uuts.Add(("UUT-B", "1A03", 10000, "lbf", "mV/V"));
            pi.UpdateUUTList(uuts);
            pi.UpdateMachineParas("Bench");
            pi.Connect();
            return pi;
        }

        public static async Task<bool> WaitFor(Func<bool> condition, double seconds = 20)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (condition()) return true;
                await Task.Delay(10);
            }
            return condition();
        }

        /// <summary>Waits for a sample that began after the call (the second one from now).</summary>
        public static async Task<bool> FreshSample(ProgramInterface pi)
        {
            int seen = 0;
            EventHandler counted = (s, e) => Interlocked.Increment(ref seen);
            pi.NewDataAvailable += counted;
            try { return await WaitFor(() => Volatile.Read(ref seen) >= 2); }
            finally { pi.NewDataAvailable -= counted; }
        }
    }
}
