using System.Globalization;
using System.Windows.Forms;

namespace ElvoTia
{
    /// <summary>Asks for the id and data tag (hex) of a T24 transmitter the search did not hear.</summary>
    public class T24HexInputDialog : Form
    {
        public static NLog.Logger Logger { get; set; }

        private readonly TextBox meterIdEntry = new TextBox();
        private readonly TextBox dataTagEntry = new TextBox();
        public int? UserProvidedHexMeterId { get; private set; }
        public int? UserProvidedHexDataTag { get; private set; }
        public bool OkButtonClicked { get; private set; }

        public T24HexInputDialog()
        {
            DialogLayout.Begin(this, "T24 Meter");
            DialogLayout.Row(this, "Meter ID (hex)", meterIdEntry);
            DialogLayout.Row(this, "Data Tag (hex)", dataTagEntry);
            DialogLayout.Buttons(this, () =>
            {
                if (!int.TryParse(meterIdEntry.Text.Trim(), NumberStyles.HexNumber, null, out int id)
                    || !int.TryParse(dataTagEntry.Text.Trim(), NumberStyles.HexNumber, null, out int tag))
                {
                    MessageBox.Show("Enter hexadecimal numbers, e.g. 1A02");
                    return false;
                }
                UserProvidedHexMeterId = id;
                UserProvidedHexDataTag = tag;
                OkButtonClicked = true;
                Logger?.Info($"T24 meter entered: id {id:X4}, data tag {tag:X4}");
                return true;
            });
        }
    }
}
