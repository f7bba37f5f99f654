using System.Collections.Generic;
using System.Threading.Tasks;
using Meters;

namespace ProgramInt
{
    /// <summary>
    /// The UUT that stands in when a run is started with none selected ("Demo"): it only carries the
    /// capacity the run is limited to, and reads zero.
    /// </summary>
    public class DummyMeter : IMeters
    {
        public const string DummyName = "Demo";
        public string Name => DummyName;
        public string SerialNumber => DummyName;
        public double Readability { get; set; } = 1;
        public List<string> PossibleUnits { get; } = new List<string>();
        public string Units { get; set; } = "";
        public Task<double> ReadAsync() => Task.FromResult(0.0);
        public Task TareAsync() => Task.CompletedTask;
        public void Close() { }
    }
}
