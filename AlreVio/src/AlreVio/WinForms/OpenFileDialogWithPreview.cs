using System.ComponentModel;
using System.Windows.Forms;

namespace AlreVio.WinForms
{
    /// <summary>
    /// The program's open-file dialog: the standard Windows open dialog (MSDialog) set up from the
    /// caption, filter and check given here. The preview is the one the Windows dialog shows for
    /// the files it knows (its preview pane); project files have none of their own.
    /// </summary>
    public class OpenFileDialogWithPreview : Component
    {
        private readonly OpenFileDialog _dialog = new OpenFileDialog();

        public OpenFileDialogWithPreview()
        {
            _dialog.RestoreDirectory = true;
        }

        /// <summary>
        /// The dialog itself; FileName holds the chosen file after ShowDialog returns OK.
        /// </summary>
        public OpenFileDialog MSDialog
        {
            get { return _dialog; }
        }

        public string InitialDirectory
        {
            get { return _dialog.InitialDirectory; }
            set { _dialog.InitialDirectory = value; }
        }

        public string FileDlgCaption
        {
            get { return _dialog.Title; }
            set { _dialog.Title = value; }
        }

        public string FileDlgFilter
        {
            get { return _dialog.Filter; }
            set { _dialog.Filter = value; }
        }

        public bool FileDlgCheckFileExists
        {
            get { return _dialog.CheckFileExists; }
            set { _dialog.CheckFileExists = value; }
        }

        public DialogResult ShowDialog()
        {
            return _dialog.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _dialog.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
