using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ProgramInt;
using UCMController;
using Xunit;
using static ProgramInt.ProgramInterface;

namespace Backend.Tests.ElvoTiaRuns
{
    /// <summary>Runs through ProgramInterface on the stand-in machine (one machine, so these run one at a time).</summary>
    [Collection("ElvoTia stand-in machine")]
    public class RunTests
    {
        private static List<RunState> RecordStates(ProgramInterface pi)
        {
            var states = new List<RunState>();
            pi.RunStateChanged += (s, e) => { lock (states) states.Add(pi.CurrentRunState); };
            return states;
        }

        [Fact]
        public async Task CalibrationRun_StepsThroughSequence_RecordsPointsAndCorrectedReadings()
        {
            var pi = StandInMachine.Open();
            var states = RecordStates(pi);
            int points = 0;
            pi.NewCalPointAvailable += (s, e) => points++;

            await pi.StartRunAsync(RunType.Automated, new List<(double, double)> { (2000, 0.1), (5000, 0.1) }, true);

            Assert.Equal(new[] { RunState.Idle, RunState.Stopping, RunState.Stopped }, states);
            Assert.Equal(2, points);
            var raw = pi.CalDataListRaw[0][0];
            Assert.Equal("UUT-A", raw.UUT);
            Assert.Equal(new[] { 2000.0, 5000.0 }, raw.Data.Select(x => x.TargetLoadApplied));
            var band = pi.SettleRangeFraction * pi.ReferenceCapacity;
            foreach (var (point, corrected) in raw.Data.Zip(pi.CalDataListReferenceAndUUTReadingsCorrected[0][0]))
            {
                Assert.InRange(point.ActualLoadApplied, point.TargetLoadApplied - band, point.TargetLoadApplied + band);
                // the UUT cell gives 2 mV/V at 10000 lbf
                Assert.Equal(point.ActualLoadApplied / 10000 * 2, point.Reading, 3);
                Assert.Equal(point.Reading * point.TargetLoadApplied / point.ActualLoadApplied, corrected.Reading, 9);
            }
            Assert.True(TestRig.Instance.Force < 0.01 * 10000, "the run ends unloaded");
        }

        [Fact]
        public async Task SecondRun_AddsARun_AndUutLoadCorrectionOffKeepsRawReadings()
        {
            var pi = StandInMachine.Open();
            pi.UUTLoadCorrection = false;
            await pi.StartRunAsync(RunType.Automated, new List<(double, double)> { (3000, 0) }, true);
            await pi.StartRunAsync(RunType.Automated, new List<(double, double)> { (3000, 0) }, true);

            Assert.Equal(2, pi.CalDataListRaw[0].Count);
            for (int run = 0; run < 2; run++)
                Assert.Equal(pi.CalDataListRaw[0][run].Data[0].Reading, pi.CalDataListReferenceAndUUTReadingsCorrected[0][run][0].Reading);
        }

        [Fact]
        public async Task ExerciseRun_LoadsToCapacityEachRun_AndSafetyPointRefusalCancels()
        {
            var pi = StandInMachine.Open();
            var states = RecordStates(pi);
            int runsDone = 0;
            double peak = 0;
            pi.ExerciseRunComplete += (s, e) => runsDone++;
            pi.NewDataAvailable += (s, e) => peak = Math.Max(peak, pi.StandardLoads.Sum(x => x.Item2));

            await pi.StartRunAsync(RunType.Exercising, 4000, false, 2, TimeSpan.Zero, true);

            Assert.Equal(RunState.Stopped, states.Last());
            Assert.Equal(2, runsDone);
            Assert.Equal(2, pi.CurrentExerciseRun);
            Assert.InRange(peak, 4000 - 25, 4000 * 1.05);
            Assert.Empty(pi.CalDataListRaw[0][0].Data);

            states.Clear();
            double safetyPointLoad = 0;
            pi.ExerciseSafetyPoint += (s, e) => { safetyPointLoad = pi.TotalSetPointLbs; pi.ExerciseSafetyPointComplete(false); };
            await pi.StartRunAsync(RunType.Exercising, 4000, true, 1, TimeSpan.Zero, true);
            Assert.Equal(400, safetyPointLoad);
            Assert.Equal(new[] { RunState.Idle, RunState.Canceling, RunState.Canceled }, states);
            Assert.Equal(0, pi.CurrentExerciseRun);
        }

        [Fact]
        public async Task StopRun_MidHold_CancelsAndUnloads()
        {
            var pi = StandInMachine.Open();
            var states = RecordStates(pi);
            var run = pi.StartRunAsync(RunType.Automated, new List<(double, double)> { (6000, 30), (8000, 30) }, true);
            Assert.True(await StandInMachine.WaitFor(() => pi.SystemSettled && pi.TotalSetPointLbs == 6000));

            pi.StopRun();
            await run;

            Assert.Equal(new[] { RunState.Idle, RunState.Canceling, RunState.Canceled }, states);
            Assert.Empty(pi.CalDataListRaw[0][0].Data);
            Assert.True(TestRig.Instance.Force < 0.01 * 10000);
        }

        [Fact]
        public async Task Tares_ZeroTheStandardAndOnlyTheNamedUuts()
        {
            var pi = StandInMachine.Open(twoUuts: true);
            TestRig.Instance.MovePlunger(1000 / TestRig.Instance.PlungerStiffness);
            await pi.TareStandard();
            await pi.TareUUTs(new List<string> { "1A02" });
            Assert.True(await StandInMachine.WaitFor(() => pi.CurrentUUTsReadings.Count == 2));
            Assert.True(await StandInMachine.FreshSample(pi));

            Assert.InRange(pi.StandardLoads.Sum(x => x.Item2), -1, 1);
            var readings = pi.CurrentUUTsReadings.ToDictionary(x => x.Item1, x => x.Item2);
            Assert.InRange(readings["UUT-A"], -0.0005, 0.0005);
            Assert.Equal(1000.0 / 10000 * 2, readings["UUT-B"], 3);
            TestRig.Instance.Reset();
        }

        [Fact]
        public async Task CsvExports_WriteOneRowPerPoint_AndRefuseEmptyData()
        {
            var pi = StandInMachine.Open();
            string csv = Path.Combine(pi.DataDirectory, "cal.csv");
            Assert.Throws<ArgumentException>(() => pi.SaveCalDataToCSV(csv, "lbf"));

            await pi.StartRunAsync(RunType.Automated, new List<(double, double)> { (2000, 0), (4000, 0) }, true);
            pi.SaveCalDataToCSV(csv, "kN");
            pi.SaveSimpleCalDataToCSV(Path.Combine(pi.DataDirectory, "simple.csv"), "lbf");

            var lines = File.ReadAllLines(csv);
            var header = lines.First(l => l.StartsWith("Target Load")).Split(',');
            Assert.Equal(new[] { "Target Load (kN)", "Hold Time Run 1 (s)", "Step Time Run 1 (s)", "Overshoot Run 1 (% of Min FS)",
                "Actual Load (kN) Run 1", "UUT-A Run 1 (mV/V)", "UUT-A Run 1; Corrected To Target Load (mV/V)" }, header);
            var rows = lines.SkipWhile(l => !l.StartsWith("Target Load")).Skip(1).Select(l => l.Split(',')).ToList();
            Assert.Equal(2, rows.Count);
            Assert.Equal(4000 * 0.004448222, double.Parse(rows[1][0], System.Globalization.CultureInfo.InvariantCulture), 3);

            var simple = File.ReadAllLines(Path.Combine(pi.DataDirectory, "simple.csv"));
            Assert.Equal("Target Load (lbf),UUT-A Run 1,UUT-A Run 1; Corrected To Target Load", simple[0]);
            Assert.Equal("2000", simple[1].Split(',')[0]);
            Assert.Equal(3, simple.Length);
        }

        [Fact]
        public async Task ManualLoadControl_TakesReadingsAtEachLoad_AndStopEndsTheRun()
        {
            var pi = StandInMachine.Open();
            var states = RecordStates(pi);
            var run = pi.StartRunAsync(RunType.ManualLoadControl, new List<(double, double)> { (3000, double.PositiveInfinity) }, true);
            Assert.True(await StandInMachine.WaitFor(() => pi.SystemSettled));
            await pi.TakeSingleReadingManual();
            Assert.Same(run, pi.StartRunAsync(RunType.ManualLoadControl, new List<(double, double)> { (6000, double.PositiveInfinity) }, true));
            Assert.True(await StandInMachine.WaitFor(() => pi.SystemSettled && pi.TotalSetPointLbs == 6000));
            await pi.TakeSingleReadingManual();
            pi.StopRun();
            await run;

            Assert.Equal(new[] { RunState.Idle, RunState.Stopping, RunState.Stopped }, states);
            Assert.Equal(new[] { 3000.0, 6000.0 }, pi.CalDataListRaw[0][0].Data.Select(x => x.TargetLoadApplied));
            Assert.Equal(new[] { 3000.0, 6000.0 }, pi.Sequence.Select(x => x.LoadSetting));
        }

        [Fact]
        public async Task LoadOverTheUutSafeOverload_AbortsTheRunAndLetsTheLoadOff()
        {
            var pi = StandInMachine.Open();
            var states = RecordStates(pi);
            string error = null;
            pi.FatalError += (s, e) => error = e.message;

            await pi.StartRunAsync(RunType.Automated, new List<(double, double)> { (13000, 0) }, true);

            Assert.Equal(RunState.Canceled, states.Last());
            Assert.Contains("safe overload", error);
            Assert.True(TestRig.Instance.Force < 0.01 * 10000);
            Assert.Empty(pi.CalDataListRaw[0][0].Data);
        }

        [Fact]
        public async Task TuningRun_MeasuresTheMachinesSoftness()
        {
            var pi = StandInMachine.Open();
            // after a run, which leaves the valve open
            await pi.StartRunAsync(RunType.Automated, new List<(double, double)> { (2000, 0) }, true);
            await pi.StartRunAsync(RunType.ImmediateTuning, 10000, true);

            var rig = TestRig.Instance;
            // the pump slows as the load nears the rig's limit: its mean rate from 2% to 50% of 10000 lbf
            double pumpRate = rig.PumpRate * (1 - 2600 / rig.MaxForce);
            void Near(double expected, double actual) => Assert.InRange(actual, expected * 0.9, expected * 1.1);
            Near(10000 * 0.5 / pumpRate, pi.MeasuredPumpSoftness);
            Near(1 / (rig.PlungerStiffness * 1e-8), pi.MeasuredPlungerSoftness);
            Near(2 / rig.ValveRate, pi.MeasuredValveSoftness);
            Near(8 / rig.ValveBurstRate, pi.MeasuredValveBurstSoftness);
        }

        [Fact]
        public async Task PressureSensorRun_CalibratesThePressureToTheReferenceLoad()
        {
            var pi = StandInMachine.Open();
            await pi.StartRunAsync(RunType.PressureSensorTuning, 8000, true);
            Assert.InRange(pi.PressureSensorCalSecondPressure * pi.Machine.JackArea, 8000 - 25, 8000 + 25);
            // the sensor's own zero (the stand-in board reads 812 counts at no pressure)
            Assert.InRange(pi.PressureSensorCalZeroReading, 811.5, 812.5);
            pi.UpdatePressureSensorCalibration();

            // the run leaves the valve open to the tank: close it and put on a load with the plunger
            TestRig.Instance.SetValve(false);
            TestRig.Instance.MovePlunger(3000 / TestRig.Instance.PlungerStiffness);
            Assert.True(await StandInMachine.FreshSample(pi));
            Assert.Equal(1, pi.Pressure * pi.Machine.JackArea / pi.StandardLoads.Sum(x => x.Item2), 2);
            TestRig.Instance.Reset();
        }

        [Fact]
        public void MeterSearch_AsksTheOperatorForMetersItCannotFindAndReportsOnesThatDoNotAnswer()
        {
            var pi = StandInMachine.Open();
            var rig = TestRig.Instance;
            var fitted = rig.T24Transmitters;
            string error = null;
            pi.FatalError += (s, e) => error = e.message;
            pi.GetFlukeSettingsAndDivisor = () => (true, 10, true);
            try
            {
                rig.T24Transmitters = new[] { (0x0009, 0x2B01, 10000.0) };
                pi.GetT24MeterIdAndDataTag = () => (0x0009, 0x2B01, true);
                pi.MeterSearch(new List<(string, (string, string))> { ("T24", ("0001", "1A01")) }, new List<(string, (string, string), Func<string, string, Task<double>>)>());
                Assert.Contains("1A01", error);
                rig.T24Transmitters = new (int, int, double)[0];
                pi.MeterSearch(new List<(string, (string, string))> { ("T24", ("", "")), ("Fluke 8508A", ("", "")) }, new List<(string, (string, string), Func<string, string, Task<double>>)>());
            }
            finally { rig.T24Transmitters = fitted; }

            // the transmitter the operator named was not heard either
            Assert.Contains("2B01", error);
            var fluke = Assert.Single(pi.OpenMeters.OfType<Meters.Fluke_8508A>());
            Assert.Equal("mV/V", fluke.Units);
        }

        [Fact]
        public async Task UutTheOperatorReads_IsAskedOncePerPoint()
        {
            var pi = StandInMachine.Open();
            int asked = 0;
            pi.MeterSearch(new List<(string, (string, string))>(), new List<(string, (string, string), Func<string, string, Task<double>>)>
                { ("Manual Entry", ("", ""), (message, serial) => Task.FromResult(++asked * 0.5)) });
            pi.UpdateUUTList(new List<(string, string, double, string, string)> { ("UUT-A", "1A02", 10000, "lbf", "mV/V"), ("Dial", "Manual Entry", 10000, "lbf", "") });

            await pi.StartRunAsync(RunType.Automated, new List<(double, double)> { (2000, 0), (4000, 0) }, true);

            Assert.Equal(2, asked);
            Assert.Equal(new[] { 0.5, 1.0 }, pi.CalDataListRaw[1][0].Data.Select(x => x.Reading));
            Assert.Equal(new[] { "UUT-A", "Dial" }, pi.CurrentUUTsReadings.Select(x => x.Item1));
            Assert.True(double.IsNaN(pi.CurrentUUTsReadings[1].Item2));
        }
    }
}
