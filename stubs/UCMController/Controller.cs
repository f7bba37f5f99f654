// Stand-in for the controller interfaces of the UCMController library: what a machine controller board
// offers, and the null board used while none is connected.
using System;
using System.IO;

namespace Controller
{
    public interface IController
    {
        double ReferenceCapacity { get; set; }
        void Pump(bool on);
        void Valve(bool open);
        void BurstValve(bool open);
        void MoveStepper(double travel);
        void TurnOnLight();
        void TurnOffLight();
        void AllOff();
        double ReadPressureSensor();
        void Disconnect();
    }

    /// <summary>The board that is there while no controller is connected: every action fails.</summary>
    public class NullController : IController
    {
        public double ReferenceCapacity { get; set; }
        private static Exception NotConnected() => new IOException("No Controller");
        public void Pump(bool on) => throw NotConnected();
        public void Valve(bool open) => throw NotConnected();
        public void BurstValve(bool open) => throw NotConnected();
        public void MoveStepper(double travel) => throw NotConnected();
        public void TurnOnLight() { }
        public void TurnOffLight() { }
        public void AllOff() { }
        public double ReadPressureSensor() => double.NaN;
        public void Disconnect() { }
    }
}
