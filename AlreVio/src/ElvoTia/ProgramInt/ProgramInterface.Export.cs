using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DataExporter;
using Helpers;

namespace ProgramInt
{
    public partial class ProgramInterface
    {
        #region Pressure sensor
        /// <summary>Raw pressure sensor reading at zero pressure, NaN until a calibration run got one.</summary>
        public double PressureSensorCalZeroReading { get; private set; } = double.NaN;
        /// <summary>Pressure (psi) of the second calibration point: reference load over jack area.</summary>
        public double PressureSensorCalSecondPressure { get; private set; } = double.NaN;
        public double PressureSensorCalSecondReading { get; private set; } = double.NaN;

        /// <summary>The saved calibration: raw reading at zero and raw counts per psi.</summary>
        public (double ZeroReading, double CountsPerPsi) PressureSensorCalibration { get; private set; } = (double.NaN, double.NaN);
        private string PressureCalFile => Path.Combine(DataDirectory, "pressuresensor.cal");

        /// <summary>Oil pressure (psi) from the calibrated sensor, NaN while it has no calibration.</summary>
        public double Pressure => double.IsNaN(PressureSensorCalibration.CountsPerPsi) || NullController ? double.NaN
            : (controller.ReadPressureSensor() - PressureSensorCalibration.ZeroReading) / PressureSensorCalibration.CountsPerPsi;

        /// <summary>Keeps the readings of the last pressure sensor calibration run.</summary>
        public void UpdatePressureSensorCalibration()
        {
            double countsPerPsi = (PressureSensorCalSecondReading - PressureSensorCalZeroReading) / PressureSensorCalSecondPressure;
            PressureSensorCalibration = (PressureSensorCalZeroReading, countsPerPsi);
            File.WriteAllLines(PressureCalFile, new[] { "ZeroReading=" + Num(PressureSensorCalZeroReading), "CountsPerPsi=" + Num(countsPerPsi) });
        }

        private void LoadPressureSensorCalibration()
        {
            if (!File.Exists(PressureCalFile)) return;
            var v = ReadKeyValues(PressureCalFile);
            PressureSensorCalibration = (ReadNumber(v, "ZeroReading", PressureCalFile), ReadNumber(v, "CountsPerPsi", PressureCalFile));
        }

        private async Task<double> AveragePressureReading(CancellationToken token)
        {
            int n = Math.Max(1, NumberOfAverageReadings);
            double sum = 0;
            for (int i = 0; i < n; i++)
            {
                sum += controller.ReadPressureSensor();
                await NextSample(token);
            }
            return sum / n;
        }

        /// <summary>Reads the sensor with no load, then at the given load, where the reference gives the pressure.</summary>
        private async Task PressureSensorRun(double capacity, CancellationToken token)
        {
            PressureSensorCalZeroReading = double.NaN;
            await Unload();
            // valves open to the tank while the zero is read
            controller.Valve(true);
            controller.BurstValve(true);
            var bleed = Stopwatch.StartNew();
            while (bleed.Elapsed.TotalSeconds < 5 && (await ReadStandard()).Load > 0.0005 * Math.Max(Machine.Capacity, ReferenceCapacity))
                await NextSample(token);
            double zero = await AveragePressureReading(token);
            controller.AllOff();
            await ReachSetPoint(capacity, token);
            double load = (await AverageReadings(token)).Load;
            PressureSensorCalSecondReading = await AveragePressureReading(token);
            PressureSensorCalSecondPressure = load / Machine.JackArea;
            PressureSensorCalZeroReading = zero;
        }
        #endregion

        #region CSV
        private static string Csv(double value) => double.IsNaN(value) ? "" : value.ToString("R", CultureInfo.InvariantCulture);
        private static string CsvText(string text) => text.Contains(",") || text.Contains("\"") ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;

        private int RunCount => CalDataListRaw.Count > 0 ? CalDataListRaw[0].Count : 0;
        private int PointCount => CalDataListRaw.SelectMany(x => x).Select(x => x.Data.Count).DefaultIfEmpty(0).Max();

        private void WriteCsv(string path, List<List<string>> rows)
        {
            try
            {
                File.WriteAllLines(path, rows.Select(r => string.Join(",", r.Select(CsvText))));
            }
            catch (IOException ex)
            {
                throw new AccessViolationException("Could not write " + path + ": " + ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new AccessViolationException("Could not write " + path + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Writes every run: per point the target load, and per run the hold and step times, the
        /// overshoot and the applied load, then each UUT's raw and corrected reading. Loads are given
        /// in the display unit.
        /// </summary>
        public void SaveCalDataToCSV(string path, string displayUnit)
        {
            if (RunCount == 0 || PointCount == 0) throw new ArgumentException("No Data To Export");
            var rows = new List<List<string>>
            {
                new List<string> { "Machine", Machine?.SerialNum ?? "" },
                new List<string> { "Reference", string.Join("; ", References.Select(r => r.Cell.Name + " (" + r.Cell.SerialNum + ") on meter " + r.Meter.SerialNumber)) },
                new List<string> { "Load Direction", compression ? "Compression" : "Tension" },
                new List<string>(),
            };
            var header = new List<string> { $"Target Load ({displayUnit})" };
            for (int run = 0; run < RunCount; run++)
            {
                header.Add($"Hold Time Run {run + 1} (s)");
                header.Add($"Step Time Run {run + 1} (s)");
                header.Add($"Overshoot Run {run + 1} (% of Min FS)");
                header.Add($"Actual Load ({displayUnit}) Run {run + 1}");
                for (int u = 0; u < CalDataListRaw.Count; u++)
                {
                    var uut = CalDataListRaw[u][run].UUT;
                    var units = u < UUTs.Count ? UUTs[u].UUT.Units : "";
                    header.Add($"{uut} Run {run + 1} ({units})");
                    header.Add($"{uut} Run {run + 1}; Corrected To Target Load ({units})");
                }
            }
            rows.Add(header);
            for (int point = 0; point < PointCount; point++)
            {
                var row = new List<string> { "" };
                for (int run = 0; run < RunCount; run++)
                {
                    var corrected = CalDataListReferenceAndUUTReadingsCorrected[0][run];
                    if (point < corrected.Count)
                    {
                        var p = corrected[point];
                        if (row[0] == "") row[0] = Csv(UnitsHelpers.ConvertUnits(p.TargetLoadApplied, "lbf", displayUnit));
                        row.Add(Csv(p.HoldTime));
                        row.Add(Csv(p.StepTime));
                        row.Add(Csv(p.MaxOvershoot));
                        row.Add(Csv(UnitsHelpers.ConvertUnits(p.ActualLoadApplied, "lbf", displayUnit)));
                    }
                    else row.AddRange(new[] { "", "", "", "" });
                    for (int u = 0; u < CalDataListRaw.Count; u++)
                    {
                        var raw = CalDataListRaw[u][run].Data;
                        var cor = CalDataListReferenceAndUUTReadingsCorrected[u][run];
                        row.Add(point < raw.Count ? Csv(raw[point].Reading) : "");
                        row.Add(point < cor.Count ? Csv(cor[point].Reading) : "");
                    }
                }
                rows.Add(row);
            }
            WriteCsv(path, rows);
        }

        /// <summary>Writes the target loads (display unit) and each UUT's raw and corrected reading per run.</summary>
        public void SaveSimpleCalDataToCSV(string path, string displayUnit)
        {
            if (RunCount == 0 || PointCount == 0) throw new ArgumentException("No Data To Export");
            var header = new List<string> { $"Target Load ({displayUnit})" };
            for (int run = 0; run < RunCount; run++)
                for (int u = 0; u < CalDataListRaw.Count; u++)
                {
                    header.Add($"{CalDataListRaw[u][run].UUT} Run {run + 1}");
                    header.Add($"{CalDataListRaw[u][run].UUT} Run {run + 1}; Corrected To Target Load");
                }
            var rows = new List<List<string>> { header };
            for (int point = 0; point < PointCount; point++)
            {
                var row = new List<string> { "" };
                for (int run = 0; run < RunCount; run++)
                    for (int u = 0; u < CalDataListRaw.Count; u++)
                    {
                        var raw = CalDataListRaw[u][run].Data;
                        var cor = CalDataListReferenceAndUUTReadingsCorrected[u][run];
                        if (row[0] == "" && point < raw.Count) row[0] = Csv(UnitsHelpers.ConvertUnits(raw[point].TargetLoadApplied, "lbf", displayUnit));
                        row.Add(point < raw.Count ? Csv(raw[point].Reading) : "");
                        row.Add(point < cor.Count ? Csv(cor[point].Reading) : "");
                    }
                rows.Add(row);
            }
            WriteCsv(path, rows);
        }
        #endregion
    }
}
