// Stand-in for MonetEngine.Controller.ObjectZOrderController: the stacking order of the selected
// elements among the others of their page (the document's element list runs from back to front).
using System.Collections.Generic;
using System.Linq;

namespace MonetEngine.Controller
{
    public partial class ObjectZOrderController
    {
        private readonly MonetDocument _document;

        internal ObjectZOrderController(MonetDocument document)
        {
            _document = document;
        }

        private List<EngineObject> PageObjects
        {
            get { return _document.Objects.Where(o => o.Page == _document.CurrentPage).ToList(); }
        }

        public bool CanBringToFront() { return CanMoveForward(); }
        public bool CanBringForward() { return CanMoveForward(); }
        public bool CanSendToBack() { return CanMoveBackward(); }
        public bool CanSendBackward() { return CanMoveBackward(); }

        // Something selected is behind something that is not.
        private bool CanMoveForward()
        {
            List<EngineObject> page = PageObjects;
            return _document.Selection.Any(s => page.Skip(page.IndexOf(s) + 1).Any(o => !_document.Selection.Contains(o)));
        }

        private bool CanMoveBackward()
        {
            List<EngineObject> page = PageObjects;
            return _document.Selection.Any(s => page.Take(page.IndexOf(s)).Any(o => !_document.Selection.Contains(o)));
        }

        public void DoBringToFront()
        {
            if (!CanMoveForward())
                return;
            _document.RecordUndo();
            List<EngineObject> selected = _document.Objects.Where(o => _document.Selection.Contains(o)).ToList();
            _document.Objects.RemoveAll(o => selected.Contains(o));
            _document.Objects.AddRange(selected);
        }

        public void DoSendToBack()
        {
            if (!CanMoveBackward())
                return;
            _document.RecordUndo();
            List<EngineObject> selected = _document.Objects.Where(o => _document.Selection.Contains(o)).ToList();
            _document.Objects.RemoveAll(o => selected.Contains(o));
            _document.Objects.InsertRange(0, selected);
        }

        // One step: each selected element changes place with the unselected one of its page just in front.
        public void DoBringForward()
        {
            if (!CanMoveForward())
                return;
            _document.RecordUndo();
            List<EngineObject> objects = _document.Objects;
            for (int i = objects.Count - 1; i >= 0; i--)
            {
                if (!_document.Selection.Contains(objects[i]))
                    continue;
                int next = objects.FindIndex(i + 1, o => o.Page == objects[i].Page);
                if (next >= 0 && !_document.Selection.Contains(objects[next]))
                    Swap(objects, i, next);
            }
        }

        public void DoSendBackward()
        {
            if (!CanMoveBackward())
                return;
            _document.RecordUndo();
            List<EngineObject> objects = _document.Objects;
            for (int i = 0; i < objects.Count; i++)
            {
                if (i == 0 || !_document.Selection.Contains(objects[i]))
                    continue;
                int previous = objects.FindLastIndex(i - 1, i, o => o.Page == objects[i].Page);
                if (previous >= 0 && !_document.Selection.Contains(objects[previous]))
                    Swap(objects, i, previous);
            }
        }

        private static void Swap(List<EngineObject> objects, int a, int b)
        {
            EngineObject keep = objects[a];
            objects[a] = objects[b];
            objects[b] = keep;
        }
    }
}
