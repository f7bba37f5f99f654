// Stand-in for MonetEngine.Controller.RedoUndoController: undo and redo of the document's changes
// (each change keeps a copy of the elements, layers and calendar day cells as they were before it).
namespace MonetEngine.Controller
{
    public partial class RedoUndoController
    {
        private readonly MonetDocument _document;

        internal RedoUndoController(MonetDocument document)
        {
            _document = document;
        }

        public bool CanUndo()
        {
            return _document.UndoStack.Count > 0;
        }

        public bool CanRedo()
        {
            return _document.RedoStack.Count > 0;
        }

        public void DoUndoLastCommand()
        {
            if (!CanUndo())
                return;
            _document.RedoStack.Push(_document.Snapshot());
            _document.Restore(_document.UndoStack.Pop());
        }

        public void DoRedoLastCommand()
        {
            if (!CanRedo())
                return;
            _document.UndoStack.Push(_document.Snapshot());
            _document.Restore(_document.RedoStack.Pop());
        }
    }
}
