// Stand-in for MonetEngine.Controller.CustomizeColorController: the face and outline colours of the
// selected elements, and the colours of the surfaces of a selected text, graphic or shape. A text
// carries its surfaces in its property block: its face, and its outline and shadow where its
// outline thickness and special effect give it them.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using MonetData.Enum;
using MonetData.ObjectProperty.ElementProperty;
using MonetData.Struct;

namespace MonetEngine.Controller
{
    public partial class CustomizeColorController
    {
        private const int FaceSurface = 0;
        private const int OutlineSurface = 1;
        private const int ShadowSurface = 2;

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
            {
                obj.FaceColor = color;
                SetSurfaces(obj);
            }
        }

        public void ApplyCustomColorFaceOutline(Color color, bool recordUndo)
        {
            if (_document.Selection.Count == 0)
                return;
            if (recordUndo)
                _document.RecordUndo();
            foreach (EngineObject obj in _document.Selection)
            {
                obj.OutlineColor = color;
                SetSurfaces(obj);
            }
        }

        public void ApplyCustomColorEffect(List<CustomColorSurfaceDesc> surfaces)
        {
            if (!CanApplyCustomColor())
                return;
            _document.RecordUndo();
            foreach (EngineObject obj in _document.Selection)
            {
                List<CustomColorSurfaceDesc> copy = new List<CustomColorSurfaceDesc>(surfaces);
                if (obj.Property is TitleText)
                {
                    ((TitleText)obj.Property).CustomColorSurfaceList = copy;
                    foreach (CustomColorSurfaceDesc surface in copy)
                    {
                        if (surface.IdentifyID == FaceSurface) obj.FaceColor = surface.SurfaceColor;
                        else if (surface.IdentifyID == OutlineSurface) obj.OutlineColor = surface.SurfaceColor;
                    }
                }
                else if (obj.Property is VectorGraphic) ((VectorGraphic)obj.Property).CustomColorSurfaceList = copy;
                else if (obj.Property is ShapeEffect) ((ShapeEffect)obj.Property).CustomColorSurfaceList = copy;
            }
        }

        /// <summary>
        /// Gives a text the surfaces its colours and effects have; a shadow keeps the colour it
        /// was given. The list is a new one, as the undo copy shares the old.
        /// </summary>
        internal static void SetSurfaces(EngineObject obj)
        {
            TitleText title = obj.Property as TitleText;
            if (title == null)
                return;
            string effect = title.CustomSpecialEffect == null ? null : title.CustomSpecialEffect.SpecialFxID;
            List<CustomColorSurfaceDesc> surfaces = new List<CustomColorSurfaceDesc> { new CustomColorSurfaceDesc(FaceSurface, "Face", obj.FaceColor) };
            if (obj.OutlineThickness > 0 || effect == CustomizeSpecialEffectController.EffectId(CustomSpecialEffectVarType.PAVT_OUTLINES))
                surfaces.Add(new CustomColorSurfaceDesc(OutlineSurface, "Outline", obj.OutlineColor));
            if (effect == CustomizeSpecialEffectController.EffectId(CustomSpecialEffectVarType.PAVT_SHADOW))
            {
                CustomColorSurfaceDesc shadow = title.CustomColorSurfaceList == null ? null
                    : title.CustomColorSurfaceList.FirstOrDefault(d => d.IdentifyID == ShadowSurface);
                surfaces.Add(new CustomColorSurfaceDesc(ShadowSurface, "Shadow", shadow == null ? Colors.Gray : shadow.SurfaceColor));
            }
            title.CustomColorSurfaceList = surfaces;
        }
    }
}
