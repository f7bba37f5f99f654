using System.Collections.Generic;

namespace Parameters
{
    /// <summary>
    /// A calibration machine: its serial number, capacity (lbf), the unit the operator shows it in,
    /// its jack and the control "softness" values the controller drives the pump, plunger and
    /// valves with.
    /// </summary>
    public class MachineParameters
    {
        /// <summary>A jack (ram) the machine can be fitted with, and the control values that suit it.</summary>
        public class JackSizes
        {
            public string Size { get; }
            /// <summary>Ram area, square inches.</summary>
            public double Area { get; }
            public double DefaultPumpSoftness { get; }
            public double DefaultPlungerSoftness { get; }
            public double DefaultValveSoftness { get; }
            public double DefaultValveBurstSoftness { get; }
            public double MaxPumpSpeed { get; }

            public JackSizes(string size, double area, double defaultPumpSoftness, double defaultPlungerSoftness,
                double defaultValveSoftness, double defaultValveBurstSoftness, double maxPumpSpeed)
            {
                Size = size;
                Area = area;
                DefaultPumpSoftness = defaultPumpSoftness;
                DefaultPlungerSoftness = defaultPlungerSoftness;
                DefaultValveSoftness = defaultValveSoftness;
                DefaultValveBurstSoftness = defaultValveBurstSoftness;
                MaxPumpSpeed = maxPumpSpeed;
            }
        }

        /// <summary>The jacks a machine can be built with; a new machine starts with the first.</summary>
        public static readonly List<JackSizes> JackList = new List<JackSizes>
        {
            new JackSizes("10 Ton", 2.24, 1.0, 1.0, 1.0, 1.0, 100),
            new JackSizes("25 Ton", 5.16, 1.5, 1.5, 1.5, 1.5, 100),
            new JackSizes("50 Ton", 11.04, 2.0, 2.0, 2.0, 2.0, 100),
            new JackSizes("100 Ton", 20.63, 3.0, 3.0, 3.0, 3.0, 100),
        };

        public string SerialNum { get; set; }
        /// <summary>Capacity, lbf.</summary>
        public double Capacity { get; set; }
        public string DisplayUnits { get; set; }
        public string JackSize { get; set; }
        /// <summary>Ram area, square inches.</summary>
        public double JackArea { get; set; }
        /// <summary>Capacity over ram area: the oil pressure (psi) at full capacity.</summary>
        public double CapacityPerArea { get; set; }
        public double PumpSoftness { get; set; }
        public double PlungerSoftness { get; set; }
        public double ValveSoftness { get; set; }
        public double ValveBurstSoftness { get; set; }
        public double MaxPumpSpeed { get; set; }

        public MachineParameters(string serialNum, double capacity, string displayUnits, string jackSize, double jackArea,
            double capacityPerArea, double pumpSoftness, double plungerSoftness, double valveSoftness,
            double valveBurstSoftness, double maxPumpSpeed)
        {
            SerialNum = serialNum;
            Capacity = capacity;
            DisplayUnits = displayUnits;
            JackSize = jackSize;
            JackArea = jackArea;
            CapacityPerArea = capacityPerArea;
            PumpSoftness = pumpSoftness;
            PlungerSoftness = plungerSoftness;
            ValveSoftness = valveSoftness;
            ValveBurstSoftness = valveBurstSoftness;
            MaxPumpSpeed = maxPumpSpeed;
        }

        /// <summary>A machine with the given jack and that jack's default control values.</summary>
        public MachineParameters(string serialNum, double capacity, string displayUnits, JackSizes jack, double capacityPerArea)
            : this(serialNum, capacity, displayUnits, jack.Size, jack.Area, capacityPerArea, jack.DefaultPumpSoftness,
                jack.DefaultPlungerSoftness, jack.DefaultValveSoftness, jack.DefaultValveBurstSoftness, jack.MaxPumpSpeed)
        {
        }
    }
}
