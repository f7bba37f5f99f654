// Stand-in for ControlSystem.SoftwareSolenoidController: the software load control of the machine. Each
// step it compares the measured load with the set point and switches the pump or a valve, and closes the
// last part of the gap with the stepper-driven plunger. The machine's "softness" values say how fast each
// actuator moves the load (see the members below); a wrong softness gives overshoot, as on the machine.
using System;
using Controller;

namespace ControlSystem
{
    public class SoftwareSolenoidController
    {
        public enum SolenoidAction { Hold, Pump, Valve, ValveBurst, Plunger }

        private readonly IController board;

        /// <summary>Machine capacity, lbf.</summary>
        public double Capacity { get; }
        // What a softness of 1 means; a softer machine (larger value) moves the load less for the same action.
        /// <summary>Pump: the load rises by this fraction of the capacity per second, over PumpSoftness.</summary>
        public const double PumpCapacityFractionPerSecond = 0.5;
        /// <summary>Valve: the load falls by this fraction of itself per second, over ValveSoftness.</summary>
        public const double ValveLoadFractionPerSecond = 2;
        /// <summary>Burst valve: the load falls by this fraction of itself per second, over ValveBurstSoftness.</summary>
        public const double ValveBurstLoadFractionPerSecond = 8;
        /// <summary>Plunger: metres of travel per lbf, times PlungerSoftness.</summary>
        public const double PlungerTravelPerLbf = 1e-8;

        public double PumpSoftness { get; set; }
        public double ValveSoftness { get; set; }
        public double ValveBurstSoftness { get; set; }
        public double PlungerSoftness { get; set; }

        /// <summary>Load to reach, lbf.</summary>
        public double SetPoint { get; set; }
        /// <summary>Half width of the band around the set point counted as reached, lbf.</summary>
        public double Band { get; set; }
        /// <summary>Loads at or below this are let off with the burst valve when unloading, as a fraction of capacity.</summary>
        public double BurstFraction { get; set; } = 0.1;

        public SolenoidAction LastAction { get; private set; } = SolenoidAction.Hold;

        public SoftwareSolenoidController(IController board, double capacity, double pumpSoftness, double valveSoftness,
            double valveBurstSoftness, double plungerSoftness)
        {
            this.board = board;
            Capacity = capacity;
            PumpSoftness = pumpSoftness;
            ValveSoftness = valveSoftness;
            ValveBurstSoftness = valveBurstSoftness;
            PlungerSoftness = plungerSoftness;
        }

        /// <summary>One control step: measured load (lbf) and the seconds until the next step.</summary>
        public SolenoidAction Step(double measured, double dt)
        {
            double error = SetPoint - measured;
            double pumpPerStep = PumpSoftness > 0 ? Capacity * PumpCapacityFractionPerSecond / PumpSoftness * dt : double.PositiveInfinity;
            double valvePerStep = ValveSoftness > 0 ? measured * ValveLoadFractionPerSecond / ValveSoftness * dt : double.PositiveInfinity;
            SolenoidAction action;
            if (Math.Abs(error) <= Band / 2)
                action = SolenoidAction.Hold;
            else if (error > 2 * pumpPerStep)
                action = SolenoidAction.Pump;
            else if (-error > 2 * valvePerStep && SetPoint <= Capacity * BurstFraction && measured > Capacity * BurstFraction)
                action = SolenoidAction.ValveBurst;
            else if (-error > 2 * valvePerStep)
                action = SolenoidAction.Valve;
            else
                action = SolenoidAction.Plunger;

            board.Pump(action == SolenoidAction.Pump);
            board.Valve(action == SolenoidAction.Valve);
            board.BurstValve(action == SolenoidAction.ValveBurst);
            if (action == SolenoidAction.Plunger) board.MoveStepper(error * PlungerSoftness * PlungerTravelPerLbf);
            LastAction = action;
            return action;
        }

        /// <summary>Switches every solenoid off, leaving the load where it is.</summary>
        public void Stop()
        {
            board.AllOff();
            LastAction = SolenoidAction.Hold;
        }
    }
}
