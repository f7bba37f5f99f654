using System;
using System.Drawing;
using System.Windows.Forms;

namespace HotCopy_Shell
{
    /// <summary>
    /// The HotCopy_Shell window: myProgram's settings, filled from the last run at start, and a run
    /// button that hands them to ExecuteHotCopy and shows what it returns.
    /// </summary>
    public class Form1 : Form
    {
        private const int DatabaseFileSlots = 10;

        private myProgram program = new myProgram();

        private TextBox txtSource = new TextBox();
        private Button btnPickSource = new Button();
        private TextBox txtDestination = new TextBox();
        private TextBox txtServername = new TextBox();
        private ComboBox cboNettype = new ComboBox();
        private TextBox txtDbtest = new TextBox();
        private CheckBox chkConsistencycheck = new CheckBox();
        private CheckBox chkOSAuthentication = new CheckBox();
        private TextBox txtUserID = new TextBox();
        private TextBox txtPassword = new TextBox();
        private TextBox txtDescription = new TextBox();
        private TextBox txtEmail = new TextBox();
        private Button btnRun = new Button();
        private TextBox txtResult = new TextBox();

        public Form1()
        {
            InitializeComponent();
            program.ProgramFolder = Application.StartupPath;
            program.MultipleDatabaseFiles = new string[DatabaseFileSlots];
            txtResult.Text = program.LoadLastRun();

            // LoadLastRun leaves several files as "a+b" in Source; they are shown one per line.
            txtSource.Text = program.Source.Replace("+", Environment.NewLine);
            txtDestination.Text = program.Destination;
            txtServername.Text = program.Servername;
            cboNettype.Text = program.Nettype;
            txtDbtest.Text = program.Dbtest;
            chkConsistencycheck.Checked = program.Consistencycheck;
            chkOSAuthentication.Checked = program.OSAuthentication;
            txtUserID.Text = program.UserID;
            txtPassword.Text = program.Password;
            txtDescription.Text = program.Description;
            txtEmail.Text = program.Email;
        }

        private void InitializeComponent()
        {
            Text = "HotCopy Shell";
            ClientSize = new Size(560, 600);

            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.Padding = new Padding(8);
            table.ColumnCount = 3;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

            txtSource.Multiline = true;
            txtSource.Height = 60;
            txtSource.ScrollBars = ScrollBars.Vertical;
            btnPickSource.Text = "Browse...";
            btnPickSource.Click += new EventHandler(btnPickSource_Click);
            cboNettype.DropDownStyle = ComboBoxStyle.DropDownList;
            cboNettype.Items.AddRange(new object[] { "TCP/IP", "NetBIOS" });
            chkConsistencycheck.Text = "Consistency check";
            chkConsistencycheck.AutoSize = true;
            chkOSAuthentication.Text = "OS authentication";
            chkOSAuthentication.AutoSize = true;
            txtPassword.PasswordChar = '*';
            btnRun.Text = "Run HotCopy";
            btnRun.AutoSize = true;
            btnRun.Click += new EventHandler(btnRun_Click);
            txtResult.Multiline = true;
            txtResult.ReadOnly = true;
            txtResult.ScrollBars = ScrollBars.Both;
            txtResult.Height = 150;

            AddRow(table, "Source database file(s):", txtSource, btnPickSource);
            AddRow(table, "Destination:", txtDestination, null);
            AddRow(table, "Server name:", txtServername, null);
            AddRow(table, "Net type:", cboNettype, null);
            AddRow(table, "Database test:", txtDbtest, null);
            AddRow(table, "", chkConsistencycheck, null);
            AddRow(table, "", chkOSAuthentication, null);
            AddRow(table, "User:", txtUserID, null);
            AddRow(table, "Password:", txtPassword, null);
            AddRow(table, "Description:", txtDescription, null);
            AddRow(table, "E-mail:", txtEmail, null);
            AddRow(table, "", btnRun, null);
            AddRow(table, "Result:", txtResult, null);
            Controls.Add(table);
        }

        private static void AddRow(TableLayoutPanel table, string label, Control control, Control extra)
        {
            Label caption = new Label();
            caption.Text = label;
            caption.AutoSize = true;
            caption.Anchor = AnchorStyles.Left;
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            int row = table.RowCount++;
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(caption, 0, row);
            table.Controls.Add(control, 1, row);
            if (extra != null)
                table.Controls.Add(extra, 2, row);
        }

        private void btnPickSource_Click(object sender, EventArgs e)
        {
            string file = program.PickSource();
            if (file != "")
                txtSource.Text = file;
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            // Several files go to myProgram in MultipleDatabaseFiles, one file leaves its slots empty.
            string[] files = txtSource.Text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            program.MultipleDatabaseFiles = new string[Math.Max(DatabaseFileSlots, files.Length)];
            for (int i = 0; i < program.MultipleDatabaseFiles.Length; i++)
                program.MultipleDatabaseFiles[i] = files.Length > 1 && i < files.Length ? files[i] : "";
            string source = string.Join("+", files);

            Cursor = Cursors.WaitCursor;
            txtResult.Text = program.ExecuteHotCopy(DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString(),
                source, txtDestination.Text, txtServername.Text, cboNettype.Text, txtDbtest.Text,
                chkConsistencycheck.Checked, chkOSAuthentication.Checked, txtUserID.Text, txtPassword.Text,
                txtDescription.Text, txtEmail.Text);
            Cursor = Cursors.Default;
        }
    }
}
