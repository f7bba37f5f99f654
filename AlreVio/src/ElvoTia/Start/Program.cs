using System;
using System.Windows.Forms;
using ProgramInt;

namespace ElvoTia
{
    internal static class Program
    {
        /// <summary>Starts the operator program: the program interface over the machine, then the form.</summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var programInterface = new ProgramInterface();
            Application.Run(new ElvoTia(programInterface));
        }
    }
}
