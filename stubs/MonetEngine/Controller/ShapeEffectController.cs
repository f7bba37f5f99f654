// Stand-in for MonetEngine.Controller.ShapeEffectController: turning, slanting and the outline
// thickness of the selected elements (kept with the element, and in the ShapeVariantion block the
// program reads where the element has one).
using System.Linq;
using MonetData.ObjectProperty.ElementProperty;

namespace MonetEngine.Controller
{
    public partial class ShapeEffectController
    {
        private readonly MonetDocument _document;

        internal ShapeEffectController(MonetDocument document)
        {
            _document = document;
        }

        public bool CanSetRotation()
        {
            return _document.Selection.Count > 0;
        }

        // Slant is for text and shapes.
        public bool CanSetSkew()
        {
            return _document.Selection.Count > 0
                && _document.Selection.All(o => o.Property is TitleText || o.Property is ShapeEffect);
        }

        // Outlines are for text, shapes and drawn graphics.
        public bool CanSetOutlineThickness()
        {
            return _document.Selection.Count > 0
                && _document.Selection.All(o => o.Property is TitleText || o.Property is ShapeEffect || o.Property is VectorGraphic);
        }

        public void DoSetRotation(int degrees)
        {
            if (!CanSetRotation())
                return;
            _document.RecordUndo();
            foreach (EngineObject obj in _document.Selection)
            {
                obj.Angle = NormalAngle(degrees);
                ChangeVariantion(obj.Property, v => v.RotateAngle = obj.Angle);
            }
        }

        public void DoSetSkew(int degrees)
        {
            if (!CanSetSkew())
                return;
            _document.RecordUndo();
            foreach (EngineObject obj in _document.Selection)
            {
                obj.Skew = degrees;
                ChangeVariantion(obj.Property, v => v.SkewAngle = degrees);
            }
        }

        public void DoSetOutlineThickness(int thickness)
        {
            if (!CanSetOutlineThickness())
                return;
            _document.RecordUndo();
            foreach (EngineObject obj in _document.Selection)
            {
                obj.OutlineThickness = thickness;
                ChangeVariantion(obj.Property, v => v.OutlineThickness = thickness);
                CustomizeColorController.SetSurfaces(obj);
            }
        }

        internal static int NormalAngle(int degrees)
        {
            return (degrees % 360 + 360) % 360;
        }
    }
}
