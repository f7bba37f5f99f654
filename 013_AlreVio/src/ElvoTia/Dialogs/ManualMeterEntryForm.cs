using System.Windows.Forms;

namespace ElvoTia
{
    /// <summary>Asks the operator for the reading of a meter the program cannot read (shown modeless).</summary>
    public class ManualMeterEntryForm : Form
    {
        private readonly TextBox readingEntry = new TextBox();
        public double ReturnValue { get; private set; }

        public ManualMeterEntryForm(string message)
        {
            DialogLayout.Begin(this, "Meter Reading");
            DialogLayout.Row(this, message, readingEntry);
            DialogLayout.Buttons(this, () =>
            {
                if (!double.TryParse(readingEntry.Text, out double value))
                {
                    MessageBox.Show("Invalid Entry");
                    return false;
                }
                ReturnValue = value;
                return true;
            });
            TopMost = true;
        }
    }
}
