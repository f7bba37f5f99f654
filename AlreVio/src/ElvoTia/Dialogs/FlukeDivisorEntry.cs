using System.Windows.Forms;

namespace ElvoTia
{
    /// <summary>Asks how the Fluke 8508A reads: in mV, or in mV/V by dividing by the excitation entered.</summary>
    public class FlukeDivisorEntry : Form
    {
        public NLog.Logger Logger { get; set; }

        private readonly CheckBox dividedEntry = new CheckBox { Text = "Read mV/V (divide by excitation)" };
        private readonly TextBox divisorEntry = new TextBox { Text = "10" };
        public bool SetMeterToReadMV => dividedEntry.Checked;
        public double Divisor { get; private set; } = 1;
        public bool OkButtonClicked { get; private set; }

        public FlukeDivisorEntry()
        {
            DialogLayout.Begin(this, "Fluke 8508A");
            DialogLayout.Row(this, null, dividedEntry).Width = 300;
            DialogLayout.Row(this, "Excitation (V)", divisorEntry);
            DialogLayout.Buttons(this, () =>
            {
                if (!double.TryParse(divisorEntry.Text, out double divisor) || divisor <= 0)
                {
                    MessageBox.Show("Invalid Entry");
                    return false;
                }
                Divisor = divisor;
                OkButtonClicked = true;
                Logger?.Info($"Fluke 8508A: divided {SetMeterToReadMV}, divisor {divisor}");
                return true;
            });
        }
    }
}
