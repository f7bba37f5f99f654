using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Controller;
using ControlSystem;
using DataExporter;
using GeneralEventArg;
using Meters;
using Parameters;
using UCMController;
using Utilities;

namespace ProgramInt
{
    /// <summary>
    /// The program's side of the calibration machine: the meters (references and UUTs), the machine
    /// controller, the runs (calibration sequences, exercising, tuning, pressure-sensor calibration),
    /// the data they gather, and the machine, cell, sequence and settings files.
    /// </summary>
    public partial class ProgramInterface
    {
        /// <summary>
        /// Kinds of run. The form names them in two generations of names; the later names
        /// (Automated, ManualLoadControl, Exercising, ImmediateTuning, PressureSensorTuning) are the
        /// values and the earlier ones are the same values under their old names.
        /// </summary>
        public enum RunType
        {
            Automated,
            Normal = Automated,
            Sequence = Automated,
            ManualLoadControl,
            Manual = ManualLoadControl,
            ManualControl = ManualLoadControl,
            Exercising,
            Exercise = Exercising,
            ImmediateTuning,
            Tuning = ImmediateTuning,
            Calibration = ImmediateTuning,
            LoadCellTuning,
            PressureSensorTuning,
            Pressure = PressureSensorTuning,
            PressureSensorCal = PressureSensorTuning,
            Verification,
            TestSimulation,
        }

        /// <summary>Idle is the state of a run that has started and is waiting on the machine.</summary>
        public enum RunState { Idle, Stopping, Stopped, Canceling, Canceled }

        /// <summary>One sample of the lookback window: the reference load and the UUT readings with it.</summary>
        public class LookbackData
        {
            public DateTime Time { get; set; }
            public double Load { get; set; }
            public List<(string, double)> UUTReadings { get; set; } = new List<(string, double)>();
        }

        #region Events
        public event EventHandler<GeneralEventArgs> FatalError;
        public event EventHandler<GeneralEventArgs> ShutdownRequest;
        public event EventHandler NewDataAvailable;
        public event EventHandler NewCalPointAvailable;
        public event PropertyChangedEventHandler RunStateChanged;
        public event EventHandler ExerciseRunComplete;
        public event EventHandler ExerciseSafetyPoint;
        #endregion

        /// <summary>Asks the operator for a T24 meter id and data tag (set by the form).</summary>
        public Func<(int? MeterId, int? DataTag, bool OkButtonClicked)> GetT24MeterIdAndDataTag { get; set; }
        /// <summary>Asks the operator how the Fluke 8508A should read (set by the form).</summary>
        public Func<(bool SetMeterToDividedMV, double Divisor, bool OkButtonClicked)> GetFlukeSettingsAndDivisor { get; set; }

        /// <summary>Folder of the machine, cell, sequence, settings and default files.</summary>
        public string DataDirectory { get; }
        public bool Demo { get; }

        /// <summary>Milliseconds between two samples of the meters.</summary>
        public int SamplePeriodMs { get; set; } = 20;

        public ProgramInterface(string dataDirectory = null, bool demo = false)
        {
            DataDirectory = dataDirectory ?? ConfigReaderWriter.fileDir;
            Directory.CreateDirectory(DataDirectory);
            Demo = demo;
            LoadSettings();
            LoadPressureSensorCalibration();
        }

        #region Meters and machine
        public ObservableCollection<IMeters> OpenMeters { get; } = new ObservableCollection<IMeters>();
        public ObservableCollection<(string UUTDescription, IMeters UUT, double Capacity, string DisplayUnits, string UnitsToRead)> UUTs { get; }
            = new ObservableCollection<(string UUTDescription, IMeters UUT, double Capacity, string DisplayUnits, string UnitsToRead)>();
        public ObservableCollection<(IMeters Meter, LoadCellParameters Cell)> References { get; } = new ObservableCollection<(IMeters Meter, LoadCellParameters Cell)>();

        private IController controller = new NullController();
        private SoftwareSolenoidController solenoids;

        /// <summary>The controller board (a NullController until Connect).</summary>
        public IController Switchboard => controller;
        public bool NullController => controller is NullController;
        public MachineParameters Machine { get; private set; }

        /// <summary>Sum of the capacities of the reference cells, lbf.</summary>
        public double ReferenceCapacity => References.Sum(x => x.Cell.Capacity);

        /// <summary>Model names the meter search offers; those that can be references; those the operator reads.</summary>
        public (List<string>, List<string>, List<string>) GetMeterNames() =>
            (new List<string> { T24Meter.ModelName, Fluke_8508A.ModelName, ManualMeter.ModelName },
             new List<string> { T24Meter.ModelName },
             new List<string> { ManualMeter.ModelName });

        /// <summary>
        /// Opens the meters of the given models. A T24 entry with a hex id and data tag opens that
        /// transmitter; without, all transmitters heard are opened, and when none is heard the
        /// operator is asked for one. Meters the operator reads get the callback that asks for a reading.
        /// </summary>
        public void MeterSearch(List<(string, (string, string))> meters, List<(string, (string, string), Func<string, string, Task<double>>)> uiReadingMeters)
        {
            foreach ((string model, (string id, string tag)) in meters)
            {
                try
                {
                    if (model == T24Meter.ModelName)
                    {
                        var found = new List<T24Meter>();
                        if (id != "" && tag != "")
                            found.Add(T24Meter.Open(int.Parse(id, NumberStyles.HexNumber), int.Parse(tag, NumberStyles.HexNumber)));
                        else
                            found.AddRange(T24Meter.Search());
                        if (found.Count == 0 && GetT24MeterIdAndDataTag != null)
                        {
                            var answer = GetT24MeterIdAndDataTag();
                            if (answer.OkButtonClicked && answer.MeterId.HasValue && answer.DataTag.HasValue)
                                found.Add(T24Meter.Open(answer.MeterId.Value, answer.DataTag.Value));
                        }
                        found.ForEach(AddOpenMeter);
                    }
                    else if (model == Fluke_8508A.ModelName)
                    {
                        if (GetFlukeSettingsAndDivisor == null) continue;
                        var answer = GetFlukeSettingsAndDivisor();
                        if (!answer.OkButtonClicked) continue;
                        foreach (var serial in Fluke_8508A.Search())
                            AddOpenMeter(new Fluke_8508A(serial, answer.SetMeterToDividedMV, answer.Divisor));
                    }
                }
                catch (IOException ex)
                {
                    FatalError?.Invoke(this, new GeneralEventArgs(ex.Message));
                }
            }
            foreach ((string model, _, Func<string, string, Task<double>> ask) in uiReadingMeters)
                if (model == ManualMeter.ModelName) AddOpenMeter(new ManualMeter(model, ask));
        }

        private void AddOpenMeter(IMeters meter)
        {
            if (!OpenMeters.Any(x => x.SerialNumber == meter.SerialNumber)) OpenMeters.Add(meter);
        }

        public void UpdateManualMeterReadability(string serialNumber, double readability)
        {
            foreach (var meter in OpenMeters.Where(x => x.SerialNumber == serialNumber)) meter.Readability = readability;
        }

        /// <summary>Sets the references: each open meter (by serial) with the saved cell of the given name.</summary>
        public void UpdateReferenceParas(List<(string meterName, string referenceName)> references)
        {
            References.Clear();
            foreach (var (serial, cellName) in references)
            {
                var meter = OpenMeters.FirstOrDefault(x => x.SerialNumber == serial);
                if (meter == null || string.IsNullOrEmpty(cellName)) continue;
                var cell = LoadCellParas(cellName);
                if (cell != null) References.Add((meter, cell));
            }
            controller.ReferenceCapacity = ReferenceCapacity;
            standardZero.Clear();
        }

        /// <summary>Sets the UUTs: description, meter serial, capacity (lbf), the unit it is shown in and the unit its meter reads.</summary>
        public void UpdateUUTList(List<(string meterName, string meter, double capacity, string consoleMap, string sidMap)> uuts)
        {
            UUTs.Clear();
            foreach (var (description, serial, capacity, displayUnits, unitsToRead) in uuts)
            {
                var meter = OpenMeters.FirstOrDefault(x => x.SerialNumber == serial);
                if (meter == null) continue;
                if (meter.PossibleUnits.Contains(unitsToRead)) meter.Units = unitsToRead;
                UUTs.Add((description, meter, capacity, displayUnits, unitsToRead));
            }
        }

        /// <summary>Puts in (or replaces) the "Demo" UUT that only limits a run to the given capacity.</summary>
        public void AddOrChangeDummyMeter(double capacity, string units)
        {
            foreach (var dummy in UUTs.Where(x => x.UUT is DummyMeter).ToList()) UUTs.Remove(dummy);
            UUTs.Add((DummyMeter.DummyName, new DummyMeter(), capacity, units, ""));
        }

        /// <summary>Connects the controller board on the port the settings name and starts watching the meters.</summary>
        public void Connect()
        {
            var board = UCMController.Switchboard.Connect(ControllerPort);
            board.ReferenceCapacity = ReferenceCapacity;
            controller = board;
            NewInstrument();
            StartMonitor();
        }

        /// <summary>Rebuilds the load control from the current machine's parameters.</summary>
        public void NewInstrument()
        {
            controlActive = false;
            if (Machine == null || NullController) { solenoids = null; return; }
            solenoids = new SoftwareSolenoidController(controller, Machine.Capacity, Machine.PumpSoftness, Machine.ValveSoftness,
                Machine.ValveBurstSoftness, Machine.PlungerSoftness);
        }

        public void UpdateMachineParas(string name)
        {
            Machine = LoadMachineParas(name);
            NewInstrument();
        }

        public void TurnOnLight() => controller.TurnOnLight();
        public void TurnOffLight() => controller.TurnOffLight();

        /// <summary>Stops the automatic load control and moves the plunger by the given travel (m).</summary>
        public void StopAutoControlAndMoveStepper(double travel)
        {
            controlActive = false;
            controller.AllOff();
            controller.MoveStepper(travel);
        }
        #endregion

        #region Settings
        public double AllowableOvershootFraction { get => GetSetting(0.02); set => SetSetting(value); }
        public double SettleRangeFraction { get => GetSetting(0.001); set => SetSetting(value); }
        public double SettleRangeReadingFraction { get => GetSetting(0.0005); set => SetSetting(value); }
        public double PressureBuildTimeoutSeconds { get => GetSetting(10.0); set => SetSetting(value); }
        public double UutSafeOverload { get => GetSetting(1.2); set => SetSetting(value); }
        public int NumberOfAverageReadings { get => (int)GetSetting(5.0); set => SetSetting(value); }
        public bool ReachSetPointForReading { get => GetSetting(1.0) != 0; set => SetSetting(value ? 1 : 0); }
        public bool UseDefaultRefResolution { get => GetSetting(1.0) != 0; set => SetSetting(value ? 1 : 0); }
        public bool UUTLoadCorrection { get => GetSetting(1.0) != 0; set => SetSetting(value ? 1 : 0); }
        public bool AutoTareUUTs { get => GetSetting(0.0) != 0; set => SetSetting(value ? 1 : 0); }
        public double ReferenceDisplayResolutionLbs { get => GetSetting(1.0); set => SetSetting(value); }
        public string DefaulUnit { get => GetTextSetting("lbf"); set => SetTextSetting(value); }
        /// <summary>Seconds over which the shown reference load is averaged.</summary>
        public string ReferenceDisplayFilterTime { get => GetTextSetting("0.5"); set => SetTextSetting(value); }
        public List<string> ReferenceDisplayFilterTimeList { get; } = new List<string> { "0", "0.5", "1", "2", "5" };
        /// <summary>"Start": the reference is zeroed when a run starts; "Start And End": also the zero left after unloading is spread over the run's points.</summary>
        public string ReferenceZeroCorrection { get => GetTextSetting("Start"); set => SetTextSetting(value); }
        public List<string> ReferenceZeroCorrectionList { get; } = new List<string> { "Start", "Start And End" };
        /// <summary>Port of the controller board ("auto" takes the first found).</summary>
        public string ControllerPort { get => GetTextSetting("auto"); set => SetTextSetting(value); }

        private readonly Dictionary<string, string> settings = new Dictionary<string, string>();
        private string SettingsFile => Path.Combine(DataDirectory, "HCS.settings");

        private void LoadSettings()
        {
            settings.Clear();
            if (!File.Exists(SettingsFile)) return;
            foreach (var line in File.ReadAllLines(SettingsFile))
            {
                int eq = line.IndexOf('=');
                if (eq > 0) settings[line.Substring(0, eq)] = line.Substring(eq + 1);
            }
        }

        private double GetSetting(double fallback, [CallerMemberName] string name = null) =>
            settings.TryGetValue(name, out var text) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : fallback;
        private string GetTextSetting(string fallback, [CallerMemberName] string name = null) =>
            settings.TryGetValue(name, out var text) ? text : fallback;
        private void SetSetting(double value, [CallerMemberName] string name = null) =>
            SetTextSetting(value.ToString("R", CultureInfo.InvariantCulture), name);
        private void SetTextSetting(string value, [CallerMemberName] string name = null)
        {
            settings[name] = value;
            File.WriteAllLines(SettingsFile, settings.Select(x => x.Key + "=" + x.Value));
        }

        /// <summary>Hash of the supervisor password ("" when none is set).</summary>
        public string SupPassword => File.Exists(SupPasswordFile) ? File.ReadAllText(SupPasswordFile).Trim() : "";
        private string SupPasswordFile => Path.Combine(DataDirectory, "supervisor.hash");
        public void WriteSupPassword(string hash) => File.WriteAllText(SupPasswordFile, hash);
        #endregion

        #region Files
        private string FilePath(string name, string extension)
        {
            if (string.IsNullOrWhiteSpace(name) || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                throw new ArgumentException("Invalid Name: " + name);
            return Path.Combine(DataDirectory, name + extension);
        }

        private List<string> GetNames(string extension) =>
            Directory.GetFiles(DataDirectory, "*" + extension).Select(Path.GetFileNameWithoutExtension).OrderBy(x => x).ToList();

        public List<string> GetMachineNames() => GetNames(".machine");
        public List<string> GetCellNames() => GetNames(".refcell");
        public List<string> GetSequenceNames() => GetNames(".sequence");

        /// <summary>Deletes a file of the data folder (name with extension).</summary>
        public void DeleteFile(string fileName)
        {
            string path = Path.Combine(DataDirectory, fileName);
            if (!File.Exists(path)) throw new FileNotFoundException("File not found: " + fileName, path);
            File.Delete(path);
        }

        /// <summary>Remembers the machine (or other item) to select at start.</summary>
        public void WriteDefaultFile(string kind, string name) => File.WriteAllText(FilePath(kind, ".default"), name);
        public string GetDefaultMachine()
        {
            string path = Path.Combine(DataDirectory, "machine.default");
            return File.Exists(path) ? File.ReadAllText(path).Trim() : "";
        }

        private static string Num(double value) => value.ToString("R", CultureInfo.InvariantCulture);

        private static Dictionary<string, string> ReadKeyValues(string path)
        {
            var values = new Dictionary<string, string>();
            foreach (var line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq > 0) values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            return values;
        }

        private static double ReadNumber(Dictionary<string, string> values, string key, string path)
        {
            if (values.TryGetValue(key, out var text) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                return value;
            throw FormatError(path, key);
        }

        /// <summary>The error the form expects for a file it cannot read (kept apart so only a bad file needs WindowsBase).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Exception FormatError(string path, string key) =>
            new FileFormatException("File " + Path.GetFileName(path) + " is damaged: " + key + " missing or not a number");

        public void WriteMachineParas(MachineParameters machine, string name)
        {
            File.WriteAllLines(FilePath(name, ".machine"), new[]
            {
                "SerialNum=" + machine.SerialNum,
                "Capacity=" + Num(machine.Capacity),
                "DisplayUnits=" + machine.DisplayUnits,
                "JackSize=" + machine.JackSize,
                "JackArea=" + Num(machine.JackArea),
                "CapacityPerArea=" + Num(machine.CapacityPerArea),
                "PumpSoftness=" + Num(machine.PumpSoftness),
                "PlungerSoftness=" + Num(machine.PlungerSoftness),
                "ValveSoftness=" + Num(machine.ValveSoftness),
                "ValveBurstSoftness=" + Num(machine.ValveBurstSoftness),
                "MaxPumpSpeed=" + Num(machine.MaxPumpSpeed),
            });
        }

        /// <summary>The saved machine of this name, or null when there is none.</summary>
        public MachineParameters LoadMachineParas(string name)
        {
            // the editors ask with an empty name while no machine exists yet
            if (string.IsNullOrEmpty(name)) return null;
            string path = FilePath(name, ".machine");
            if (!File.Exists(path)) return null;
            var v = ReadKeyValues(path);
            return new MachineParameters(v.TryGetValue("SerialNum", out var serial) ? serial : "", ReadNumber(v, "Capacity", path),
                v.TryGetValue("DisplayUnits", out var units) ? units : "", v.TryGetValue("JackSize", out var jack) ? jack : "",
                ReadNumber(v, "JackArea", path), ReadNumber(v, "CapacityPerArea", path), ReadNumber(v, "PumpSoftness", path),
                ReadNumber(v, "PlungerSoftness", path), ReadNumber(v, "ValveSoftness", path), ReadNumber(v, "ValveBurstSoftness", path),
                ReadNumber(v, "MaxPumpSpeed", path));
        }

        public void WriteCellParas(LoadCellParameters cell)
        {
            File.WriteAllLines(FilePath(cell.Name, ".refcell"), new[]
            {
                "SerialNum=" + cell.SerialNum,
                "Units=" + cell.Units,
                "Capacity=" + Num(cell.Capacity),
                "A=" + string.Join(";", cell.ACoefficients.Select(Num)),
                "B=" + string.Join(";", cell.BCoefficients.Select(Num)),
            });
        }

        /// <summary>The saved reference cell of this name, or null when there is none.</summary>
        public LoadCellParameters LoadCellParas(string name)
        {
            string path = FilePath(name, ".refcell");
            if (!File.Exists(path)) return null;
            var v = ReadKeyValues(path);
            double[] Coefficients(string key)
            {
                if (!v.TryGetValue(key, out var text)) throw FormatError(path, key);
                var parts = text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                var result = new double[parts.Length];
                for (int i = 0; i < parts.Length; i++)
                    if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out result[i])) throw FormatError(path, key);
                return result;
            }
            return new LoadCellParameters(name, v.TryGetValue("SerialNum", out var serial) ? serial : "",
                v.TryGetValue("Units", out var units) ? units : "", Coefficients("A"), Coefficients("B"), ReadNumber(v, "Capacity", path));
        }

        /// <summary>Saves a load sequence: loads in lbf with their hold times (s), and the unit it is edited in.</summary>
        public void WriteSequence(string name, List<(double load, double resp)> sequence, string unit)
        {
            var lines = new List<string> { "Unit=" + unit };
            lines.AddRange(sequence.Select(x => Num(x.load) + "," + Num(x.resp)));
            File.WriteAllLines(FilePath(name, ".sequence"), lines);
        }

        public (string sequenceName, List<(double Load, double Resp)> sequenceData, string unit) LoadSequence(string name)
        {
            string path = FilePath(name, ".sequence");
            var lines = File.ReadAllLines(path);
            string unit = lines.Length > 0 && lines[0].StartsWith("Unit=") ? lines[0].Substring(5) : "lbf";
            var data = new List<(double Load, double Resp)>();
            foreach (var line in lines.Skip(1).Where(x => x.Trim() != ""))
            {
                var parts = line.Split(',');
                if (parts.Length != 2
                    || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var load)
                    || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var time))
                    throw FormatError(path, "load step");
                data.Add((load, time));
            }
            return (name, data, unit);
        }
        #endregion
    }
}
