// Stand-in for MonetEngine.Controller.ObjectAlignController: centres the selected elements on the
// page, or lines several up in a row.
using System.Windows;

namespace MonetEngine.Controller
{
    public partial class ObjectAlignController
    {
        private readonly MonetDocument _document;

        internal ObjectAlignController(MonetDocument document)
        {
            _document = document;
        }

        public bool CanCenterBoth() { return _document.Selection.Count > 0; }
        public bool CanCenterHorizontally() { return _document.Selection.Count > 0; }
        public bool CanCenterVertically() { return _document.Selection.Count > 0; }
        public bool CanAlignHorizontally() { return _document.Selection.Count > 1; }

        public void DoCenterBoth() { Center(true, true); }
        public void DoCenterHorizontally() { Center(true, false); }
        public void DoCenterVertically() { Center(false, true); }

        private void Center(bool horizontally, bool vertically)
        {
            if (_document.Selection.Count == 0)
                return;
            _document.RecordUndo();
            foreach (EngineObject obj in _document.Selection)
            {
                Rect bounds = obj.Bounds;
                if (horizontally)
                    bounds.X = (_document.PageWidth - bounds.Width) / 2;
                if (vertically)
                    bounds.Y = (_document.PageHeight - bounds.Height) / 2;
                obj.Bounds = bounds;
            }
        }

        /// <summary>Puts the centres of the selected elements on the level of the first one's.</summary>
        public void DoAlignHorizontally()
        {
            if (!CanAlignHorizontally())
                return;
            _document.RecordUndo();
            double middle = _document.Selection[0].Bounds.Y + _document.Selection[0].Bounds.Height / 2;
            foreach (EngineObject obj in _document.Selection)
            {
                Rect bounds = obj.Bounds;
                bounds.Y = middle - bounds.Height / 2;
                obj.Bounds = bounds;
            }
        }
    }
}
