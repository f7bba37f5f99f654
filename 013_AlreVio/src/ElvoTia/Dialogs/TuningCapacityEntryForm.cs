using System.Globalization;
using System.Windows.Forms;

namespace ElvoTia
{
    /// <summary>Shows the capacity (lbf) a tuning run will go to and lets the operator change it.</summary>
    public class TuningCapacityEntryForm : Form
    {
        private readonly TextBox capacityEntry = new TextBox();
        public double ReturnValue { get; private set; }

        public TuningCapacityEntryForm(double capacity)
        {
            DialogLayout.Begin(this, "Tuning Capacity");
            capacityEntry.Text = capacity.ToString(CultureInfo.CurrentCulture);
            DialogLayout.Row(this, "Capacity (lbf)", capacityEntry);
            DialogLayout.Buttons(this, () =>
            {
                if (!double.TryParse(capacityEntry.Text, out double value) || value <= 0)
                {
                    MessageBox.Show("Invalid Entry");
                    return false;
                }
                ReturnValue = value;
                return true;
            });
        }
    }
}
