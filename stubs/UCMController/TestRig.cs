// Stand-in for the calibration machine itself (hydraulic jack in a load frame), behind the UCMController
// stand-in. It is a small simulation: the load rises while the pump runs, falls while a valve is open
// (faster when the burst valve is open) and moves with the stepper-driven plunger. Meters of the stand-in
// read this load. Time is real time; state is brought up to date whenever it is read or changed.
using System;
using System.Diagnostics;

namespace UCMController
{
    public class TestRig
    {
        /// <summary>The one machine on this computer's stand-in bus.</summary>
        public static TestRig Instance { get; } = new TestRig();

        private readonly object sync = new object();
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private double lastSeconds;
        private double force;
        private readonly Random noise = new Random(24);

        /// <summary>Load the pump adds per second at zero load (lbf/s); it slows as the load nears MaxForce.</summary>
        public double PumpRate { get; set; } = 4000;
        /// <summary>Fraction of the load the valve lets off per second.</summary>
        public double ValveRate { get; set; } = 1.5;
        /// <summary>Fraction of the load the burst valve lets off per second.</summary>
        public double ValveBurstRate { get; set; } = 6;
        /// <summary>Load per unit of plunger (stepper) travel, lbf per metre.</summary>
        public double PlungerStiffness { get; set; } = 5e7;
        /// <summary>Highest load the hydraulics can reach (relief valve), lbf.</summary>
        public double MaxForce { get; set; } = 30000;
        /// <summary>Jack area in square inches, for the pressure the sensor sees.</summary>
        public double JackArea { get; set; } = 10;
        /// <summary>Noise on every load read, as a fraction of the load plus a small floor.</summary>
        public double NoiseFraction { get; set; } = 2e-6;

        public bool PumpOn { get; private set; }
        public bool ValveOpen { get; private set; }
        public bool BurstValveOpen { get; private set; }
        public bool LightOn { get; private set; }

        /// <summary>Mantracourt-style T24 transmitters fitted to the rig: data tag and the rated capacity (lbf) of the cell each reads, at 2 mV/V.</summary>
        public (int MeterId, int DataTag, double CellCapacityLbf)[] T24Transmitters { get; set; } =
        {
            (0x0001, 0x1A01, 25000),
            (0x0002, 0x1A02, 10000),
            (0x0003, 0x1A03, 10000),
        };

        /// <summary>Output of the UUT cell wired to the bench DMM, mV/V at 1 lbf.</summary>
        public double DmmCellMvvPerLbf { get; set; } = 2.0 / 10000;
        /// <summary>Excitation of the cell read by the DMM, volts.</summary>
        public double DmmExcitationVolts { get; set; } = 10;

        private void Advance()
        {
            double now = clock.Elapsed.TotalSeconds;
            double dt = now - lastSeconds;
            lastSeconds = now;
            if (dt <= 0) return;
            // small steps keep the exponential valve decay and the pump slow-down smooth
            while (dt > 0)
            {
                double step = Math.Min(dt, 0.005);
                dt -= step;
                double rate = 0;
                if (PumpOn) rate += PumpRate * Math.Max(0, 1 - force / MaxForce);
                if (ValveOpen) rate -= force * ValveRate;
                if (BurstValveOpen) rate -= force * ValveBurstRate;
                force = Math.Max(0, force + rate * step);
            }
        }

        /// <summary>True load on the frame, lbf.</summary>
        public double Force
        {
            get { lock (sync) { Advance(); return force; } }
        }

        /// <summary>Load as a sensor sees it: true load with a little noise.</summary>
        public double ReadForce()
        {
            lock (sync)
            {
                Advance();
                double n;
                lock (noise) n = noise.NextDouble() - 0.5;
                return force + n * (force * NoiseFraction + 0.02);
            }
        }

        /// <summary>Oil pressure in psi.</summary>
        public double Pressure => Force / JackArea;

        public void SetPump(bool on) { lock (sync) { Advance(); PumpOn = on; } }
        public void SetValve(bool open) { lock (sync) { Advance(); ValveOpen = open; } }
        public void SetBurstValve(bool open) { lock (sync) { Advance(); BurstValveOpen = open; } }
        public void SetLight(bool on) { lock (sync) { LightOn = on; } }

        /// <summary>Moves the plunger by the given travel (m); positive adds load.</summary>
        public void MovePlunger(double travel)
        {
            lock (sync) { Advance(); force = Math.Max(0, force + travel * PlungerStiffness); }
        }

        /// <summary>Lets all load off at once (used between tests).</summary>
        public void Reset()
        {
            lock (sync) { Advance(); force = 0; PumpOn = false; ValveOpen = false; BurstValveOpen = false; LightOn = false; }
        }
    }
}
