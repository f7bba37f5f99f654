using System.Drawing;
using System.Windows.Forms;

namespace ElvoTia
{
    /// <summary>Lays the plain dialogs out: labelled rows and OK/Cancel buttons, top to bottom.</summary>
    internal static class DialogLayout
    {
        public static void Begin(Form form, string title)
        {
            form.Text = title;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.AutoSize = true;
            form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            form.Padding = new Padding(10);
        }

        public static T Row<T>(Form form, string label, T control) where T : Control
        {
            int top = NextTop(form);
            if (label != null) form.Controls.Add(new Label { Text = label, Left = 10, Top = top + 3, Width = 170 });
            control.Left = label != null ? 185 : 10;
            control.Top = top;
            if (control.Width < 200) control.Width = 200;
            form.Controls.Add(control);
            return control;
        }

        /// <summary>OK and Cancel at the bottom; OK runs accept, which may refuse by returning false.</summary>
        public static (Button Ok, Button Cancel) Buttons(Form form, System.Func<bool> accept)
        {
            int top = NextTop(form) + 5;
            var ok = new Button { Text = "OK", Left = 185, Top = top, Width = 95 };
            var cancel = new Button { Text = "Cancel", Left = 290, Top = top, Width = 95, DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => { if (accept()) { form.DialogResult = DialogResult.OK; form.Close(); } };
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            return (ok, cancel);
        }

        private static int NextTop(Form form)
        {
            int top = 10;
            foreach (Control c in form.Controls) top = System.Math.Max(top, c.Bottom + 8);
            return top;
        }
    }
}
