// Stand-in for the Meters library's Fluke 8508A reference multimeter driver: the DMM reads the output
// of the UUT cell of the simulated machine (UCMController.TestRig) in mV, or in mV/V when it is set to
// divide by the excitation.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UCMController;

namespace Meters
{
    public class Fluke_8508A : RigMeter
    {
        public const string ModelName = "Fluke 8508A";

        private readonly TestRig rig;

        public override string Name => ModelName;
        public override string SerialNumber { get; }
        public override double Readability { get; set; } = 0.000001;
        public override List<string> PossibleUnits { get; } = new List<string> { "mV/V", "mV" };
        public override string Units { get; set; } = "mV";
        /// <summary>When set, readings are divided by Divisor (the excitation) and given in mV/V.</summary>
        public bool ReadDividedMV { get; }
        public double Divisor { get; }

        public Fluke_8508A(string serialNumber, bool readDividedMV, double divisor)
        {
            rig = TestRig.Instance;
            SerialNumber = serialNumber;
            ReadDividedMV = readDividedMV;
            Divisor = divisor;
            if (readDividedMV) Units = "mV/V";
        }

        /// <summary>Serial numbers of the DMMs on the bus.</summary>
        public static List<string> Search() => new List<string> { "8508A-0001" };

        protected override double Raw()
        {
            double millivolts = rig.ReadForce() * rig.DmmCellMvvPerLbf * rig.DmmExcitationVolts;
            return Units == "mV/V" ? millivolts / (ReadDividedMV && Divisor != 0 ? Divisor : rig.DmmExcitationVolts) : millivolts;
        }
    }
}
