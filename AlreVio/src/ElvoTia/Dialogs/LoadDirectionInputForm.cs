using System.Windows.Forms;

namespace ElvoTia
{
    /// <summary>Asks whether the run loads the cells in compression or in tension.</summary>
    public class LoadDirectionInputForm : Form
    {
        private readonly RadioButton compression = new RadioButton { Text = "Compression", Checked = true };
        private readonly RadioButton tension = new RadioButton { Text = "Tension" };
        public bool Compression => compression.Checked;

        public LoadDirectionInputForm()
        {
            DialogLayout.Begin(this, "Load Direction");
            DialogLayout.Row(this, "Load direction", compression);
            DialogLayout.Row(this, null, tension).Left = compression.Left;
            DialogLayout.Buttons(this, () => true);
        }
    }
}
