// Stand-in for MonetEngine.Controller.ObjectController: selecting, duplicating, deleting, nudging,
// resizing and turning the selected elements of the document (their placement is kept in
// EngineObject; nothing is drawn).
using System.Collections.Generic;
using System.Linq;
using MonetData.Enum;
using MonetData.ObjectProperty.Base;
using MonetData.ObjectProperty.ElementProperty;

namespace MonetEngine.Controller
{
    public partial class ObjectController
    {
        private const double Nudge = 0.05;        // inches
        private const double SizeStep = 0.1;      // part of the size
        private const int RotateStep = 15;        // degrees
        private const double DuplicateOffset = 0.25;

        private readonly MonetDocument _document;

        internal ObjectController(MonetDocument document)
        {
            _document = document;
        }

        /// <summary>The property block of the (first) selected element; null with nothing selected.</summary>
        public ObjectPropertyBase GetSelectionProperty()
        {
            return _document.Selection.Select(o => o.Property).FirstOrDefault();
        }

        public bool CanDeleteSelection()
        {
            return _document.Selection.Count > 0;
        }

        public void DoDeleteSelection()
        {
            if (!CanDeleteSelection())
                return;
            _document.RecordUndo();
            foreach (EngineObject obj in _document.Selection)
                _document.Objects.Remove(obj);
            _document.ClearSelection();
        }

        public void DoDuplicateSelection()
        {
            if (_document.Selection.Count == 0)
                return;
            List<EngineObject> copies = _document.Selection.Select(o => o.Clone()).ToList();
            foreach (EngineObject copy in copies)
                copy.Bounds.Offset(DuplicateOffset, DuplicateOffset);
            _document.RecordUndo();
            _document.Objects.AddRange(copies);
            _document.Select(copies);
        }

        public bool CanSelectAll(SelectAllType type)
        {
            return Selectable(type).Any();
        }

        public void DoSelectAll(SelectAllType type)
        {
            _document.Select(Selectable(type).ToList());
        }

        private IEnumerable<EngineObject> Selectable(SelectAllType type)
        {
            IEnumerable<EngineObject> objects = _document.EditableObjects;
            switch (type)
            {
                case SelectAllType.SelectAllGraphics:
                    return objects.Where(o => o.Property is RasterGraphic || o.Property is VectorGraphic || o.Property is PhotoFrame);
                case SelectAllType.SelectAllText:
                    return objects.Where(o => o.Property is TitleText || o.Property is BodyText);
                case SelectAllType.SelectAllTitles:
                    return objects.Where(o => o.Property is TitleText);
                case SelectAllType.SelectAllShapes:
                    return objects.Where(o => o.Property is ShapeEffect);
                default:
                    return objects;
            }
        }

        /// <summary>
        /// Moves the selection to the next element in stacking order (Tab), or the previous one
        /// with Shift, wrapping round.
        /// </summary>
        public void PerformZOrderSelection(bool backwards)
        {
            List<EngineObject> objects = _document.EditableObjects.ToList();
            if (objects.Count == 0)
                return;
            int index = _document.Selection.Count > 0 ? objects.IndexOf(_document.Selection[0]) : -1;
            if (index < 0)
                index = backwards ? 0 : objects.Count - 1;
            index = (index + (backwards ? objects.Count - 1 : 1)) % objects.Count;
            _document.Select(new[] { objects[index] });
        }

        public void DoMoveLeft() { Move(-Nudge, 0); }
        public void DoMoveRight() { Move(Nudge, 0); }
        public void DoMoveUp() { Move(0, -Nudge); }
        public void DoMoveDown() { Move(0, Nudge); }

        private void Move(double dx, double dy)
        {
            Change(o => o.Bounds.Offset(dx, dy));
        }

        public void DoWidthLarger() { Resize(1 + SizeStep, 1); }
        public void DoWidthSmaller() { Resize(1 - SizeStep, 1); }
        public void DoHeightLarger() { Resize(1, 1 + SizeStep); }
        public void DoHeightSmaller() { Resize(1, 1 - SizeStep); }

        // Sizes about the element's centre.
        private void Resize(double xFactor, double yFactor)
        {
            Change(o =>
            {
                double width = o.Bounds.Width * xFactor, height = o.Bounds.Height * yFactor;
                o.Bounds = new System.Windows.Rect(o.Bounds.X + (o.Bounds.Width - width) / 2, o.Bounds.Y + (o.Bounds.Height - height) / 2, width, height);
            });
        }

        public void DoRotateLeft() { Change(o => Rotate(o, -RotateStep)); }
        public void DoRotateRight() { Change(o => Rotate(o, RotateStep)); }

        private static void Rotate(EngineObject obj, int degrees)
        {
            obj.Angle = ShapeEffectController.NormalAngle(obj.Angle + degrees);
            ShapeEffectController.ChangeVariantion(obj.Property, v => v.RotateAngle = obj.Angle);
        }

        /// <summary>Fits the selected element to the page, keeping its proportions, and centres it.</summary>
        public void DoObjectMaximize()
        {
            Change(o =>
            {
                double fit = System.Math.Min(_document.PageWidth / o.Bounds.Width, _document.PageHeight / o.Bounds.Height);
                double width = o.Bounds.Width * fit, height = o.Bounds.Height * fit;
                o.Bounds = new System.Windows.Rect((_document.PageWidth - width) / 2, (_document.PageHeight - height) / 2, width, height);
            });
        }

        private void Change(System.Action<EngineObject> change)
        {
            if (_document.Selection.Count == 0)
                return;
            _document.RecordUndo();
            // The undo copy is taken from the live elements, so the selection stays on them.
            foreach (EngineObject obj in _document.Selection)
                change(obj);
        }
    }
}
