// Stand-in for the Meters library's operator-read meter: a display the program cannot read, whose
// readings the operator types in. Each reading is asked for through the callback the program hands over
// (message, serial number).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Meters
{
    public class ManualMeter : IMeters
    {
        public const string ModelName = "Manual Entry";

        private readonly Func<string, string, Task<double>> askReading;
        private double tare;

        public string Name => ModelName;
        public string SerialNumber { get; }
        public double Readability { get; set; } = 1;
        public List<string> PossibleUnits { get; } = new List<string>();
        public string Units { get; set; } = "";

        public ManualMeter(string serialNumber, Func<string, string, Task<double>> askReading)
        {
            SerialNumber = serialNumber;
            this.askReading = askReading;
        }

        public async Task<double> ReadAsync() => await askReading("Enter reading of " + SerialNumber, SerialNumber) - tare;

        public async Task TareAsync() => tare = await askReading("Enter zero reading of " + SerialNumber, SerialNumber);

        public void Close() { }
    }
}
