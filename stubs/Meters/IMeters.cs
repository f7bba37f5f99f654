// Stand-in for the Meters library's meter interface: one open meter (load-cell indicator, DMM or a
// display the operator reads), read in its units after its own tare.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Meters
{
    public interface IMeters
    {
        /// <summary>Model name, as the meter search lists it.</summary>
        string Name { get; }
        string SerialNumber { get; }
        /// <summary>Smallest step of the reading, in the meter's units.</summary>
        double Readability { get; set; }
        /// <summary>Units the meter can be set to read.</summary>
        List<string> PossibleUnits { get; }
        /// <summary>Units the meter reads now (one of PossibleUnits).</summary>
        string Units { get; set; }
        /// <summary>One reading, tare taken off.</summary>
        Task<double> ReadAsync();
        /// <summary>Takes the present reading as the new zero.</summary>
        Task TareAsync();
        void Close();
    }
}
