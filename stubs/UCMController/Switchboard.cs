// Stand-in for the UCMController library's board object: the machine's controller board on a serial
// port, switching the pump, the valves, the stepper-driven plunger and the operator light, and reading the
// pressure sensor. Here the board is wired to the simulated machine (TestRig).
using System;
using System.Collections.Generic;
using System.IO;
using Controller;

namespace UCMController
{
    public class Switchboard : IController
    {
        /// <summary>Ports the stand-in board answers on.</summary>
        public static List<string> FindPorts() => new List<string> { "SIM0" };

        private readonly TestRig rig;
        public string Port { get; }
        public bool Connected { get; private set; }

        /// <summary>Sum of the capacities (lbf) of the reference cells the board controls to.</summary>
        public double ReferenceCapacity { get; set; }

        /// <summary>Raw pressure sensor counts at zero pressure and per psi.</summary>
        public double PressureSensorOffsetCounts { get; set; } = 812;
        public double PressureSensorCountsPerPsi { get; set; } = 1.6;

        private Switchboard(string port, TestRig rig)
        {
            Port = port;
            this.rig = rig;
        }

        /// <summary>Opens the board on the given port ("" or "auto" takes the first found).</summary>
        public static Switchboard Connect(string port)
        {
            var ports = FindPorts();
            if (string.IsNullOrEmpty(port) || port.Equals("auto", StringComparison.OrdinalIgnoreCase)) port = ports[0];
            if (!ports.Contains(port)) throw new IOException("No controller found on port " + port);
            var board = new Switchboard(port, TestRig.Instance) { Connected = true };
            board.AllOff();
            return board;
        }

        private void Check()
        {
            if (!Connected) throw new IOException("Controller not connected");
        }

        public void Pump(bool on) { Check(); rig.SetPump(on); }
        public void Valve(bool open) { Check(); rig.SetValve(open); }
        public void BurstValve(bool open) { Check(); rig.SetBurstValve(open); }
        public void MoveStepper(double travel) { Check(); rig.MovePlunger(travel); }
        public void TurnOnLight() { Check(); rig.SetLight(true); }
        public void TurnOffLight() { Check(); rig.SetLight(false); }
        public bool LightOn => rig.LightOn;

        public void AllOff()
        {
            Check();
            rig.SetPump(false);
            rig.SetValve(false);
            rig.SetBurstValve(false);
        }

        public double ReadPressureSensor()
        {
            Check();
            return PressureSensorOffsetCounts + PressureSensorCountsPerPsi * rig.Pressure;
        }

        public void Disconnect()
        {
            if (Connected) AllOff();
            Connected = false;
        }
    }
}
