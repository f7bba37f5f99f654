// Stand-in for MonetEngine.Controller.CustomizeColorController: the face and outline colours of the
// selected elements, and the colours of the surfaces of a selected text, graphic or shape.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using MonetData.ObjectProperty.ElementProperty;
using MonetData.Struct;

namespace MonetEngine.Controller
{
    public partial class CustomizeColorController
    {
        private readonly MonetDocument _document;

        internal CustomizeColorController(MonetDocument document)
        {
            _document = document;
        }

        public bool CanApplyCustomColor()
        {
            return _document.Selection.Count > 0
                && _document.Selection.All(o => o.Property is TitleText || o.Property is VectorGraphic || o.Property is ShapeEffect);
        }

        public void GetCustomColorFace(ref Color color)
        {
            if (_document.Selection.Count > 0)
                color = _document.Selection[0].FaceColor;
        }

        public void GetCustomColorFaceOutline(ref Color color)
        {
            if (_document.Selection.Count > 0)
                color = _document.Selection[0].OutlineColor;
        }

        /// <summary>Colours the faces; recordUndo makes it a step that can be undone.</summary>
        public void ApplyCustomColorFace(Color color, bool recordUndo)
        {
            if (_document.Selection.Count == 0)
                return;
            if (recordUndo)
                _document.RecordUndo();
            foreach (EngineObject obj in _document.Selection)
                obj.FaceColor = color;
        }

        public void ApplyCustomColorFaceOutline(Color color, bool recordUndo)
        {
            if (_document.Selection.Count == 0)
                return;
            if (recordUndo)
                _document.RecordUndo();
            foreach (EngineObject obj in _document.Selection)
                obj.OutlineColor = color;
        }

        public void ApplyCustomColorEffect(List<CustomColorSurfaceDesc> surfaces)
        {
            if (!CanApplyCustomColor())
                return;
            _document.RecordUndo();
            foreach (EngineObject obj in _document.Selection)
            {
                List<CustomColorSurfaceDesc> copy = new List<CustomColorSurfaceDesc>(surfaces);
                if (obj.Property is TitleText) ((TitleText)obj.Property).CustomColorSurfaceList = copy;
                else if (obj.Property is VectorGraphic) ((VectorGraphic)obj.Property).CustomColorSurfaceList = copy;
                else if (obj.Property is ShapeEffect) ((ShapeEffect)obj.Property).CustomColorSurfaceList = copy;
            }
        }
    }
}
