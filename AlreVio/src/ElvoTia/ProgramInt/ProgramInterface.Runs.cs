using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ControlSystem;
using DataExporter;
using GeneralEventArg;
using Meters;
using Parameters;
using Utilities;

namespace ProgramInt
{
    public partial class ProgramInterface
    {
        #region Live data
        /// <summary>Reference readings (mV/V) by meter serial.</summary>
        public List<(string, double)> StandardReadings { get; private set; } = new List<(string, double)>();
        /// <summary>Reference loads (lbf) by meter serial, zero taken off.</summary>
        public List<(string, double)> StandardLoads { get; private set; } = new List<(string, double)>();
        /// <summary>Total reference load averaged over the display filter time, lbf.</summary>
        public double StandardLoadsFiltered { get; private set; }
        /// <summary>Latest reading of each UUT (NaN for one the operator reads), by UUT description.</summary>
        public List<(string, double)> CurrentUUTsReadings { get; private set; } = new List<(string, double)>();
        /// <summary>Set point of each reference, mV/V (one entry with 0 before there are references).</summary>
        public List<(string, double)> SetPointsMvv { get; private set; } = new List<(string, double)> { ("", 0) };
        public double TotalSetPointLbs { get; private set; }
        /// <summary>Largest overshoot of the present step, % of the smallest UUT capacity.</summary>
        public double Overshoot { get; private set; }
        /// <summary>Time since the present step began.</summary>
        public TimeSpan StepTime => stepClock.Elapsed;
        /// <summary>The load is steady (and at the set point, when ReachSetPointForReading).</summary>
        public bool SystemSettled { get; private set; }
        public Queue<LookbackData> SettledLookbackDataQueue { get; } = new Queue<LookbackData>();
        public int CurrentExerciseRun { get; private set; }

        public RunType CurrentRunType { get; private set; }
        public RunState CurrentRunState { get; private set; } = RunState.Stopped;
        /// <summary>Steps of the present run: load (lbf) and hold time (s).</summary>
        public List<(double LoadSetting, double LoadTime)> Sequence { get; private set; } = new List<(double LoadSetting, double LoadTime)>();

        /// <summary>Raw data: [UUT][run] = (readability of the UUT's meter, which the form formats its readings with; UUT description; points).</summary>
        public List<List<(double units, string UUT, List<CalData> Data)>> CalDataListRaw { get; } = new List<List<(double units, string UUT, List<CalData> Data)>>();
        /// <summary>The same points with the reference zero correction and, when UUTLoadCorrection, UUT readings scaled to the target load: [UUT][run][point].</summary>
        public List<List<List<CalData>>> CalDataListReferenceAndUUTReadingsCorrected { get; } = new List<List<List<CalData>>>();

        public double MeasuredPumpSoftness { get; private set; }
        public double MeasuredPlungerSoftness { get; private set; }
        public double MeasuredValveSoftness { get; private set; }
        public double MeasuredValveBurstSoftness { get; private set; }
        #endregion

        private readonly Stopwatch stepClock = new Stopwatch();
        private readonly object liveLock = new object();
        private readonly Dictionary<string, double> standardZero = new Dictionary<string, double>();
        private TimedAverage loadFilter = new TimedAverage(TimeSpan.Zero);
        private CancellationTokenSource monitorCts;
        private volatile bool controlActive;
        private double currentLoad;
        private double stepStartLoad;
        private bool overshootReported;
        private DateTime pumpSince = DateTime.MaxValue;
        private double pumpStartLoad;
        private CancellationTokenSource runCts;
        private Task currentRun = Task.CompletedTask;
        private volatile bool runActive;
        private TaskCompletionSource<bool> safetyAnswer;
        private bool compression = true;
        private DateTime runStart;

        private double MinFullScale => UUTs.Count > 0 ? UUTs.Min(x => x.Capacity) : Math.Max(ReferenceCapacity, 1);
        private double SettleBandLbs => SettleRangeFraction * ReferenceCapacity;
        private double ReadingBandLbs => SettleRangeReadingFraction * ReferenceCapacity;

        #region Sampling and load control
        private void StartMonitor()
        {
            monitorCts?.Cancel();
            monitorCts = new CancellationTokenSource();
            var token = monitorCts.Token;
            Task.Run(async () =>
            {
                var clock = Stopwatch.StartNew();
                double last = 0;
                while (!token.IsCancellationRequested)
                {
                    double now = clock.Elapsed.TotalSeconds;
                    try { await Sample(now - last); }
                    // the meter lists changed while being read, or the form is closing: the next sample goes on
                    catch (InvalidOperationException) { }
                    catch (Exception ex) { FatalError?.Invoke(this, new GeneralEventArgs(ex.Message)); }
                    last = now;
                    await Task.Delay(SamplePeriodMs);
                }
            });
        }

        /// <summary>Reference load (lbf) now, zero taken off, and the readings behind it.</summary>
        private async Task<(double Load, List<(string, double)> Readings, List<(string, double)> Loads)> ReadStandard()
        {
            var readings = new List<(string, double)>();
            var loads = new List<(string, double)>();
            foreach (var (meter, cell) in References.ToList())
            {
                double mvv = await meter.ReadAsync();
                double load = ParameterCalculations.ConvertToLoad(mvv, cell);
                standardZero.TryGetValue(meter.SerialNumber, out double zero);
                readings.Add((meter.SerialNumber, mvv));
                loads.Add((meter.SerialNumber, load - zero));
            }
            return (loads.Sum(x => x.Item2), readings, loads);
        }

        /// <summary>One sample: reads the meters, steps the load control, watches the limits and tells the form.</summary>
        private async Task Sample(double dt)
        {
            if (References.Count == 0) return;
            var (load, readings, loads) = await ReadStandard();
            var uutReadings = new List<(string, double)>();
            // one entry per UUT, in the UUTs' order; a meter the operator reads has no reading between points
            foreach (var uut in UUTs.ToList())
                uutReadings.Add((uut.UUTDescription, uut.UUT is ManualMeter ? double.NaN : await uut.UUT.ReadAsync()));

            if (!double.TryParse(ReferenceDisplayFilterTime, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double filterSeconds)) filterSeconds = 0;
            loadFilter.Window = TimeSpan.FromSeconds(filterSeconds);
            var now = DateTime.Now;
            lock (liveLock)
            {
                currentLoad = load;
                StandardReadings = readings;
                StandardLoads = loads;
                StandardLoadsFiltered = loadFilter.Add(load, now);
                CurrentUUTsReadings = uutReadings;
                SetPointsMvv = References.Select(r => (r.Meter.SerialNumber,
                    ParameterCalculations.ConvertToMVV(TotalSetPointLbs * r.Cell.Capacity / Math.Max(ReferenceCapacity, 1e-9), r.Cell))).ToList();
                if (SetPointsMvv.Count == 0) SetPointsMvv.Add(("", 0));
                SettledLookbackDataQueue.Enqueue(new LookbackData { Time = now, Load = load, UUTReadings = uutReadings });
                int lookback = Math.Max(NumberOfAverageReadings, 5);
                while (SettledLookbackDataQueue.Count > lookback) SettledLookbackDataQueue.Dequeue();
                var window = SettledLookbackDataQueue.Select(x => x.Load).ToList();
                SystemSettled = window.Count >= lookback && window.Max() - window.Min() <= ReadingBandLbs
                    && (!ReachSetPointForReading || Math.Abs(window.Average() - TotalSetPointLbs) <= SettleBandLbs);
            }

            if (controlActive && solenoids != null)
            {
                solenoids.SetPoint = TotalSetPointLbs;
                solenoids.Band = SettleBandLbs;
                var action = solenoids.Step(load, dt);
                WatchStep(load, action);
            }
            NewDataAvailable?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Overshoot, UUT overload and pressure build of the present step.</summary>
        private void WatchStep(double load, SoftwareSolenoidController.SolenoidAction action)
        {
            double beyond = stepStartLoad <= TotalSetPointLbs ? load - TotalSetPointLbs : TotalSetPointLbs - load;
            if (beyond > SettleBandLbs / 2)
            {
                Overshoot = Math.Max(Overshoot, beyond / MinFullScale * 100);
                if (!overshootReported && Overshoot > AllowableOvershootFraction * 100)
                {
                    overshootReported = true;
                    ShutdownRequest?.Invoke(this, new GeneralEventArgs($"Overshoot of {Overshoot:0.###}% is over the allowed {AllowableOvershootFraction * 100:0.###}%. Stop the run?"));
                }
            }
            if (UUTs.Count > 0 && load > UutSafeOverload * MinFullScale)
            {
                Abort($"Load {load:0.#} lbf is over the safe overload of the UUT ({UutSafeOverload * MinFullScale:0.#} lbf)");
                return;
            }
            if (action == SoftwareSolenoidController.SolenoidAction.Pump)
            {
                if (pumpSince == DateTime.MaxValue) { pumpSince = DateTime.Now; pumpStartLoad = load; }
                else if ((DateTime.Now - pumpSince).TotalSeconds > PressureBuildTimeoutSeconds)
                {
                    if (load - pumpStartLoad < 0.001 * Math.Max(Machine?.Capacity ?? 0, ReferenceCapacity))
                        Abort("Pressure did not build within " + PressureBuildTimeoutSeconds + " s");
                    pumpSince = DateTime.Now;
                    pumpStartLoad = load;
                }
            }
            else pumpSince = DateTime.MaxValue;
        }

        /// <summary>Stops the control, lets the load off, tells the operator and cancels the run.</summary>
        private void Abort(string message)
        {
            controlActive = false;
            try { controller.AllOff(); controller.BurstValve(true); controller.Valve(true); } catch (Exception) { }
            FatalError?.Invoke(this, new GeneralEventArgs(message));
            runCts?.Cancel();
        }

        private void BeginStep(double setPoint)
        {
            lock (liveLock)
            {
                stepStartLoad = currentLoad;
                TotalSetPointLbs = setPoint;
                Overshoot = 0;
                overshootReported = false;
                pumpSince = DateTime.MaxValue;
                SystemSettled = false;
                SettledLookbackDataQueue.Clear();
            }
            stepClock.Restart();
        }

        private async Task NextSample(CancellationToken token)
        {
            await Task.Delay(SamplePeriodMs, token);
        }

        /// <summary>Drives to the set point and waits until the load is settled there.</summary>
        private async Task ReachSetPoint(double setPoint, CancellationToken token)
        {
            BeginStep(setPoint);
            controlActive = true;
            while (!SystemSettled) await NextSample(token);
        }

        /// <summary>Holds the load for the given time, then waits for it to be settled again.</summary>
        private async Task Hold(double seconds, CancellationToken token)
        {
            if (seconds > 0) await Task.Delay(TimeSpan.FromSeconds(seconds), token);
            while (!SystemSettled) await NextSample(token);
        }

        /// <summary>Average of NumberOfAverageReadings reference loads and readings of every UUT (operator-read UUTs are asked once).</summary>
        private async Task<(double Load, List<double> UUTReadings)> AverageReadings(CancellationToken token)
        {
            int n = Math.Max(1, NumberOfAverageReadings);
            double loadSum = 0;
            var uuts = UUTs.ToList();
            var sums = new double[uuts.Count];
            var manual = new double?[uuts.Count];
            for (int i = 0; i < n; i++)
            {
                token.ThrowIfCancellationRequested();
                loadSum += (await ReadStandard()).Load;
                for (int u = 0; u < uuts.Count; u++)
                {
                    if (uuts[u].UUT is ManualMeter)
                    {
                        if (manual[u] == null) manual[u] = await uuts[u].UUT.ReadAsync();
                        token.ThrowIfCancellationRequested();
                    }
                    else sums[u] += await uuts[u].UUT.ReadAsync();
                }
                if (i < n - 1) await NextSample(token);
            }
            return (loadSum / n, Enumerable.Range(0, uuts.Count).Select(u => manual[u] ?? sums[u] / n).ToList());
        }

        /// <summary>Lets all load off and waits until it is near zero; the valve stays open to the tank after.</summary>
        private async Task Unload()
        {
            controlActive = false;
            BeginStep(0);
            if (NullController) return;
            controller.AllOff();
            controller.Valve(true);
            controller.BurstValve(true);
            double limit = 0.002 * Math.Max(Machine?.Capacity ?? 0, ReferenceCapacity);
            var clock = Stopwatch.StartNew();
            while (clock.Elapsed.TotalSeconds < 30 && References.Count > 0 && (await ReadStandard()).Load > limit)
                await Task.Delay(SamplePeriodMs);
            controller.BurstValve(false);
        }
        #endregion

        #region Tares
        /// <summary>Takes the present reference loads as zero.</summary>
        public async Task TareStandard()
        {
            var sums = new Dictionary<string, double>();
            int n = Math.Max(1, NumberOfAverageReadings);
            standardZero.Clear();
            for (int i = 0; i < n; i++)
            {
                foreach (var (serial, load) in (await ReadStandard()).Loads)
                    sums[serial] = (sums.TryGetValue(serial, out var s) ? s : 0) + load;
                if (i < n - 1) await Task.Delay(SamplePeriodMs);
            }
            foreach (var pair in sums) standardZero[pair.Key] = pair.Value / n;
        }

        /// <summary>Tares the UUT meters with these serial numbers (all UUTs for null).</summary>
        public async Task TareUUTs(List<string> serialNumbers)
        {
            try
            {
                foreach (var uut in UUTs.ToList())
                    if (serialNumbers == null || serialNumbers.Contains(uut.UUT.SerialNumber))
                        await uut.UUT.TareAsync();
            }
            catch (Exception ex)
            {
                FatalError?.Invoke(this, new GeneralEventArgs(ex.Message));
            }
        }
        #endregion

        #region Runs
        private void SetState(RunState state)
        {
            CurrentRunState = state;
            RunStateChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentRunState)));
        }

        /// <summary>Calibration (Automated) or manual load control run over (load lbf, hold s) steps.</summary>
        public Task StartRunAsync(RunType type, List<(double, double)> sequence, bool compression)
        {
            if (type == RunType.ManualLoadControl && runActive && CurrentRunType == RunType.ManualLoadControl)
            {
                // a new manual load while manual control runs: drive there and keep the run going
                BeginStep(sequence[0].Item1);
                controlActive = true;
                return currentRun;
            }
            return StartRun(type, compression, sequence.Select(x => (x.Item1, x.Item2)).ToList(),
                token => type == RunType.ManualLoadControl ? ManualRun(token) : CalibrationRun(token));
        }

        /// <summary>Exercise run: the UUTs are loaded to capacity and back numberOfRuns times, with an optional stop at 10% of capacity for the operator (the safety point).</summary>
        public Task StartRunAsync(RunType type, double uutCapacityLbs, bool safetyPoint, int numberOfRuns, TimeSpan holdTime, bool compression)
        {
            var steps = GetLoadSequence(type, uutCapacityLbs, safetyPoint, numberOfRuns, holdTime);
            return StartRun(type, compression, steps, token => ExerciseRun(steps, safetyPoint, token));
        }

        /// <summary>Tuning runs (machine softness) and the pressure sensor calibration, up to the given capacity.</summary>
        public Task StartRunAsync(RunType type, double capacityLbs, bool compression)
        {
            var steps = new List<(double, double)> { (capacityLbs, 0) };
            return StartRun(type, compression, steps,
                token => type == RunType.PressureSensorTuning ? PressureSensorRun(capacityLbs, token) : TuningRun(capacityLbs, token));
        }

        /// <summary>The steps an exercise run goes through.</summary>
        public List<(double Load, double Time)> GetLoadSequence(RunType type, double uutCapacityLbs, bool safetyPoint, int numberOfRuns, TimeSpan holdTime)
        {
            var steps = new List<(double Load, double Time)>();
            if (safetyPoint) steps.Add((uutCapacityLbs / 10, 0));
            for (int i = 0; i < numberOfRuns; i++)
            {
                steps.Add((uutCapacityLbs, holdTime.TotalSeconds));
                steps.Add((0, holdTime.TotalSeconds));
            }
            return steps;
        }

        private Task StartRun(RunType type, bool compression, List<(double, double)> steps, Func<CancellationToken, Task> body)
        {
            if (runActive) throw new InvalidOperationException("A run is already going");
            if (NullController) throw new InvalidOperationException("No Controller");
            if (Machine == null) throw new InvalidOperationException("No Machine Selected");
            if (References.Count == 0) throw new InvalidOperationException("No Reference Cell Selected");
            if (solenoids == null) NewInstrument();
            this.compression = compression;
            CurrentRunType = type;
            Sequence = steps.Select(x => (x.Item1, x.Item2)).ToList();
            CurrentExerciseRun = 0;
            runCts = new CancellationTokenSource();
            runActive = true;
            if (type == RunType.Automated || type == RunType.ManualLoadControl || type == RunType.Exercising) StartCalDataRun();
            var token = runCts.Token;
            currentRun = Task.Run(async () =>
            {
                SetState(RunState.Idle);
                RunState end;
                try
                {
                    runStart = DateTime.Now;
                    await TareStandard();
                    if (AutoTareUUTs) await TareUUTs(null);
                    await body(token);
                    SetState(RunState.Stopping);
                    await Unload();
                    if (ReferenceZeroCorrection == "Start And End") await CorrectEndZero();
                    end = RunState.Stopped;
                }
                catch (Exception ex)
                {
                    if (!(ex is OperationCanceledException)) FatalError?.Invoke(this, new GeneralEventArgs(ex.Message));
                    SetState(RunState.Canceling);
                    try { await Unload(); } catch (Exception) { }
                    end = RunState.Canceled;
                }
                runActive = false;
                SetState(end);
            });
            return currentRun;
        }

        /// <summary>Stops the run: a manual control run ends, any other run is canceled.</summary>
        public void StopRun()
        {
            if (!runActive) return;
            if (CurrentRunType == RunType.ManualLoadControl) manualEnd?.TrySetResult(true);
            else runCts?.Cancel();
            safetyAnswer?.TrySetResult(false);
        }

        /// <summary>Opens a new run in the data lists (one per UUT), reusing a last run that got no points.</summary>
        private void StartCalDataRun()
        {
            var uuts = UUTs.ToList();
            if (CalDataListRaw.Count != uuts.Count) ClearData();
            for (int u = 0; u < uuts.Count; u++)
            {
                if (CalDataListRaw.Count <= u)
                {
                    CalDataListRaw.Add(new List<(double units, string UUT, List<CalData> Data)>());
                    CalDataListReferenceAndUUTReadingsCorrected.Add(new List<List<CalData>>());
                }
                var runs = CalDataListRaw[u];
                if (runs.Count > 0 && runs[runs.Count - 1].Data.Count == 0)
                {
                    runs.RemoveAt(runs.Count - 1);
                    CalDataListReferenceAndUUTReadingsCorrected[u].RemoveAt(CalDataListReferenceAndUUTReadingsCorrected[u].Count - 1);
                }
                runs.Add((uuts[u].UUT.Readability, uuts[u].UUTDescription, new List<CalData>()));
                CalDataListReferenceAndUUTReadingsCorrected[u].Add(new List<CalData>());
            }
        }

        /// <summary>Drops all calibration data.</summary>
        public void ClearData()
        {
            CalDataListRaw.Clear();
            CalDataListReferenceAndUUTReadingsCorrected.Clear();
        }

        /// <summary>Takes a reading at the present load and adds it as a point of the run.</summary>
        private async Task RecordPoint(double target, double holdTime, CancellationToken token)
        {
            var (load, readings) = await AverageReadings(token);
            double stepTime = stepClock.Elapsed.TotalSeconds;
            for (int u = 0; u < readings.Count && u < CalDataListRaw.Count; u++)
            {
                var raw = CalDataListRaw[u][CalDataListRaw[u].Count - 1].Data;
                raw.Add(new CalData(target, load, readings[u], stepTime, Overshoot, holdTime));
                double corrected = UUTLoadCorrection && load != 0 ? readings[u] * target / load : readings[u];
                var correctedRun = CalDataListReferenceAndUUTReadingsCorrected[u];
                correctedRun[correctedRun.Count - 1].Add(new CalData(target, load, corrected, stepTime, Overshoot, holdTime));
            }
            NewCalPointAvailable?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>"Start And End" zero correction: the zero left after unloading is spread over the run's points by time.</summary>
        private async Task CorrectEndZero()
        {
            await Task.Delay(SamplePeriodMs * 5);
            var (endZero, _) = await AverageReadings(CancellationToken.None);
            double runSeconds = (DateTime.Now - runStart).TotalSeconds;
            foreach (var uutRuns in CalDataListReferenceAndUUTReadingsCorrected)
            {
                if (uutRuns.Count == 0) continue;
                double elapsed = 0;
                foreach (var point in uutRuns[uutRuns.Count - 1])
                {
                    elapsed += point.StepTime;
                    double drift = endZero * Math.Min(1, elapsed / Math.Max(runSeconds, 1e-9));
                    point.ActualLoadApplied -= drift;
                }
            }
        }

        private async Task CalibrationRun(CancellationToken token)
        {
            for (int i = 0; i < Sequence.Count; i++)
            {
                var (load, holdTime) = Sequence[i];
                await ReachSetPoint(load, token);
                await Hold(holdTime, token);
                await RecordPoint(load, holdTime, token);
            }
        }

        private TaskCompletionSource<bool> manualEnd;

        private async Task ManualRun(CancellationToken token)
        {
            manualEnd = new TaskCompletionSource<bool>();
            BeginStep(Sequence[0].LoadSetting);
            controlActive = true;
            using (token.Register(() => manualEnd.TrySetCanceled()))
                await manualEnd.Task;
        }

        /// <summary>In manual load control, takes a reading of the settled load as a point of the run.</summary>
        public async Task TakeSingleReadingManual()
        {
            if (!runActive || CurrentRunType != RunType.ManualLoadControl) return;
            try
            {
                var points = CalDataListRaw.Count > 0 ? CalDataListRaw[0][CalDataListRaw[0].Count - 1].Data.Count : 0;
                var step = (TotalSetPointLbs, stepClock.Elapsed.TotalSeconds);
                if (Sequence.Count > points) Sequence[points] = step;
                else Sequence.Add(step);
                await RecordPoint(TotalSetPointLbs, stepClock.Elapsed.TotalSeconds, runCts.Token);
            }
            catch (OperationCanceledException) { }
        }

        /// <summary>Takes one reading of every meter now as a point of a test run of its own.</summary>
        public async Task TestData()
        {
            if (runActive) return;
            CurrentRunType = RunType.TestSimulation;
            StartCalDataRun();
            BeginStep(currentLoad);
            await RecordPoint(currentLoad, 0, CancellationToken.None);
        }

        private async Task ExerciseRun(List<(double Load, double Time)> steps, bool safetyPoint, CancellationToken token)
        {
            int first = 0;
            if (safetyPoint)
            {
                await ReachSetPoint(steps[0].Load, token);
                var (load, readings) = await AverageReadings(token);
                var uuts = UUTs.ToList();
                lock (liveLock)
                    SettledLookbackDataQueue.Enqueue(new LookbackData
                    {
                        Time = DateTime.Now,
                        Load = load,
                        UUTReadings = uuts.Select((u, i) => (u.UUTDescription, readings[i])).ToList()
                    });
                safetyAnswer = new TaskCompletionSource<bool>();
                ExerciseSafetyPoint?.Invoke(this, EventArgs.Empty);
                bool goOn;
                using (token.Register(() => safetyAnswer.TrySetResult(false)))
                    goOn = await safetyAnswer.Task;
                if (!goOn) throw new OperationCanceledException();
                first = 1;
            }
            for (int i = first; i < steps.Count; i += 2)
            {
                CurrentExerciseRun++;
                ExerciseRunComplete?.Invoke(this, EventArgs.Empty);
                await ReachSetPoint(steps[i].Load, token);
                await Hold(steps[i].Time, token);
                await ReachSetPoint(steps[i + 1].Load, token);
                await Hold(steps[i + 1].Time, token);
            }
        }

        /// <summary>The operator's answer at the exercise safety point.</summary>
        public void ExerciseSafetyPointComplete(bool goOn) => safetyAnswer?.TrySetResult(goOn);

        /// <summary>
        /// Measures how fast the pump, the valve and the burst valve move the load and how much the
        /// plunger moves it, up to the given capacity, as softness values (see SoftwareSolenoidController).
        /// A value that could not be measured stays at the machine's own.
        /// </summary>
        private async Task TuningRun(double capacity, CancellationToken token)
        {
            MeasuredPumpSoftness = Machine.PumpSoftness;
            MeasuredValveSoftness = Machine.ValveSoftness;
            MeasuredValveBurstSoftness = Machine.ValveBurstSoftness;
            MeasuredPlungerSoftness = 0;
            double timeout = PressureBuildTimeoutSeconds;
            controlActive = false;
            controller.AllOff();
            BeginStep(0);

            async Task<(double Seconds, double From, double To)> Time(Action start, Func<double, bool> done, Func<double, bool> begin)
            {
                var clock = Stopwatch.StartNew();
                double from = double.NaN, t0 = 0, t, load;
                start();
                while (true)
                {
                    load = (await ReadStandard()).Load;
                    t = clock.Elapsed.TotalSeconds;
                    if (double.IsNaN(from) && begin(load)) { from = load; t0 = t; }
                    if (!double.IsNaN(from) && done(load)) break;
                    if (t > timeout) break;
                    await NextSample(token);
                }
                controller.AllOff();
                return (t - t0, from, load);
            }

            // pump: from 2% to half of the capacity
            var pump = await Time(() => controller.Pump(true), l => l >= capacity / 2, l => l >= capacity * 0.02);
            if (!double.IsNaN(pump.From) && pump.To > pump.From && pump.Seconds > 0)
                MeasuredPumpSoftness = Machine.Capacity * SoftwareSolenoidController.PumpCapacityFractionPerSecond / ((pump.To - pump.From) / pump.Seconds);

            // plunger: a known travel, the load it gives
            await Task.Delay(SamplePeriodMs * 5, token);
            double before = (await AverageReadings(token)).Load;
            double travel = 0.01 * capacity * Machine.PlungerSoftness * SoftwareSolenoidController.PlungerTravelPerLbf;
            controller.MoveStepper(travel);
            await Task.Delay(SamplePeriodMs * 5, token);
            double change = (await AverageReadings(token)).Load - before;
            if (change > 2 * ReadingBandLbs)
                MeasuredPlungerSoftness = travel / (change * SoftwareSolenoidController.PlungerTravelPerLbf);

            // valve, then burst valve: each from the load they find down to a quarter of it
            double start = (await ReadStandard()).Load;
            var valve = await Time(() => controller.Valve(true), l => l <= start / 4, l => true);
            if (valve.Seconds > 0 && valve.To > 0 && valve.From > valve.To)
                MeasuredValveSoftness = SoftwareSolenoidController.ValveLoadFractionPerSecond / (Math.Log(valve.From / valve.To) / valve.Seconds);
            await ReachSetPoint(capacity / 2, token);
            controlActive = false;
            start = (await ReadStandard()).Load;
            var burst = await Time(() => controller.BurstValve(true), l => l <= start / 4, l => true);
            if (burst.Seconds > 0 && burst.To > 0 && burst.From > burst.To)
                MeasuredValveBurstSoftness = SoftwareSolenoidController.ValveBurstLoadFractionPerSecond / (Math.Log(burst.From / burst.To) / burst.Seconds);
        }
        #endregion
    }
}
