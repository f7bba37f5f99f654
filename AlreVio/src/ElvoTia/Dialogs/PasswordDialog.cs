using System.Windows.Forms;

namespace ElvoTia
{
    /// <summary>Asks for a password; the caller checks it.</summary>
    public class PasswordDialog : Form
    {
        private readonly TextBox passwordEntry = new TextBox { UseSystemPasswordChar = true };
        public string input => passwordEntry.Text;

        public PasswordDialog(string prompt)
        {
            DialogLayout.Begin(this, "Password");
            DialogLayout.Row(this, prompt, passwordEntry);
            DialogLayout.Buttons(this, () => true);
        }
    }
}
