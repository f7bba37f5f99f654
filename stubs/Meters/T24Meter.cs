// Stand-in for the Meters library's T24 support: T24 wireless strain-gauge transmitters reached through a
// base station, each fitted to a load cell. The transmitters are those of the simulated machine
// (UCMController.TestRig); each reads the machine's load as mV/V of its cell.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UCMController;

namespace Meters
{
    public class T24Meter : RigMeter
    {
        public const string ModelName = "T24";

        private readonly TestRig rig;
        private readonly double cellCapacityLbf;

        public int MeterId { get; }
        public int DataTag { get; }
        public override string Name => ModelName;
        public override string SerialNumber => DataTag.ToString("X4");
        public override double Readability { get; set; } = 0.00001;
        public override List<string> PossibleUnits { get; } = new List<string> { "mV/V" };
        public override string Units { get; set; } = "mV/V";

        private T24Meter(TestRig rig, int meterId, int dataTag, double cellCapacityLbf)
        {
            this.rig = rig;
            MeterId = meterId;
            DataTag = dataTag;
            this.cellCapacityLbf = cellCapacityLbf;
        }

        /// <summary>Every transmitter the base station hears.</summary>
        public static List<T24Meter> Search() =>
            TestRig.Instance.T24Transmitters.Select(t => new T24Meter(TestRig.Instance, t.MeterId, t.DataTag, t.CellCapacityLbf)).ToList();

        /// <summary>Opens the transmitter with this id and data tag; IOException when none answers.</summary>
        public static T24Meter Open(int meterId, int dataTag)
        {
            foreach (var t in TestRig.Instance.T24Transmitters)
                if (t.MeterId == meterId && t.DataTag == dataTag)
                    return new T24Meter(TestRig.Instance, t.MeterId, t.DataTag, t.CellCapacityLbf);
            throw new IOException($"No T24 transmitter answers with id {meterId:X4} and data tag {dataTag:X4}");
        }

        protected override double Raw() => rig.ReadForce() / cellCapacityLbf * 2.0;
    }
}
