using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ElvoTia
{
    /// <summary>Asks for the name of a new machine, reference cell or sequence.</summary>
    public class NewItemDialog : Form
    {
        private readonly TextBox nameEntry = new TextBox();
        public string ReturnValue { get; private set; }

        public NewItemDialog()
        {
            DialogLayout.Begin(this, "New");
            DialogLayout.Row(this, "Name", nameEntry);
            DialogLayout.Buttons(this, () =>
            {
                string name = nameEntry.Text.Trim();
                if (name == "" || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.Contains('.'))
                {
                    MessageBox.Show("Invalid Name");
                    return false;
                }
                ReturnValue = name;
                return true;
            });
        }
    }
}
