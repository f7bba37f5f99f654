using System;
using System.Windows.Forms;

namespace ElvoTia
{
    /// <summary>One number asked of the operator; OK only with a number the dialog accepts.</summary>
    public class NumberEntryForm : Form
    {
        protected readonly TextBox entry = new TextBox();
        public double ReturnValue { get; private set; }

        protected NumberEntryForm(string title, string label, Func<double, bool> accepted)
        {
            DialogLayout.Begin(this, title);
            DialogLayout.Row(this, label, entry);
            DialogLayout.Buttons(this, () =>
            {
                if (!double.TryParse(entry.Text, out double value) || !accepted(value))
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
