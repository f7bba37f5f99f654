using System.Globalization;

namespace ElvoTia
{
    /// <summary>Shows the capacity (lbf) a tuning run will go to and lets the operator change it.</summary>
    public class TuningCapacityEntryForm : NumberEntryForm
    {
        public TuningCapacityEntryForm(double capacity) : base("Tuning Capacity", "Capacity (lbf)", value => value > 0)
        {
            entry.Text = capacity.ToString(CultureInfo.CurrentCulture);
        }
    }
}
