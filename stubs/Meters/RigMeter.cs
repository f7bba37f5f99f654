// Part of the Meters stand-in: what the meters that read the simulated machine (UCMController.TestRig) share —
// a reading is the meter's raw value less the value taken at its last tare.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Meters
{
    public abstract class RigMeter : IMeters
    {
        private double tare;

        public abstract string Name { get; }
        public abstract string SerialNumber { get; }
        public abstract double Readability { get; set; }
        public abstract List<string> PossibleUnits { get; }
        public abstract string Units { get; set; }

        /// <summary>The meter's value now, in its units.</summary>
        protected abstract double Raw();

        public async Task<double> ReadAsync()
        {
            await Task.Yield();
            return Raw() - tare;
        }

        public async Task TareAsync()
        {
            await Task.Yield();
            tare = Raw();
        }

        public void Close() { }
    }
}
