// Stand-in for MonetEngine.Controller.CustomizeSpecialEffectController: the special effects the
// engine offers for title text and shapes (plain, multicolour, outlines, balloon, strata, shadow,
// block, layers, zoom, ladder), the choices each effect has, and the effect of the selected
// elements. An effect is kept as its id and up to four chosen values (the index of each choice).
using System.Collections.Generic;
using System.Linq;
using MonetData.Enum;
using MonetData.ObjectProperty.ElementProperty;
using MonetData.ObjectProperty.PropertyStruct;
using MonetData.Struct;

namespace MonetEngine.Controller
{
    public partial class CustomizeSpecialEffectController
    {
        private static readonly CustomSpecialEffectVarType[] EffectTypes =
        {
            CustomSpecialEffectVarType.PAVT_NONE, CustomSpecialEffectVarType.PAVT_MULTICOLOR, CustomSpecialEffectVarType.PAVT_OUTLINES,
            CustomSpecialEffectVarType.PAVT_BALLOON, CustomSpecialEffectVarType.PAVT_STRATA, CustomSpecialEffectVarType.PAVT_SHADOW,
            CustomSpecialEffectVarType.PAVT_BLOCK, CustomSpecialEffectVarType.PAVT_LAYERS, CustomSpecialEffectVarType.PAVT_ZOOM,
            CustomSpecialEffectVarType.PAVT_LADDER
        };
        private static readonly string[] EffectNames =
        {
            "Plain", "Multicolor", "Outlines", "Balloon", "Strata", "Shadow", "Block", "Layers", "Zoom", "Ladder"
        };

        private static readonly string[] Directions = { "Up", "Up Right", "Right", "Down Right", "Down", "Down Left", "Left", "Up Left" };
        private static readonly string[] Depths = { "Shallower", "Shallow", "Deep", "Deeper" };
        private static readonly string[] LetterTypes = { "Solid", "Outlined" };
        private static readonly string[] BlockTypes = { "Plain", "Vanishing", "Perspective", "Twist", "Spiral" };
        private static readonly string[] ZoomTypes = { "Vanishing", "Perspective", "Twist", "Spiral" };
        private static readonly string[] Shades = { "Solid", "2", "6", "18" };
        private static readonly string[] LayerCounts = { "2", "3", "7", "19" };
        private static readonly string[] Counts = { "2", "3", "4", "5", "6" };
        private static readonly string[] LetterStyles = { "Normal", "Outlined", "Shadowed" };
        private static readonly string[] DirectionStyles = { "Horizontal", "Vertical", "Diagonal" };
        private static readonly string[] Outlines = { "1", "2", "3", "4", "5", "6", "7", "8" };
        private static readonly string[] Spacings = { "Narrow", "Medium", "Wide" };

        private readonly MonetDocument _document;

        internal CustomizeSpecialEffectController(MonetDocument document)
        {
            _document = document;
        }

        internal static string EffectId(CustomSpecialEffectVarType type)
        {
            return "{" + type + "}";
        }

        private static List<CustomSpecialEffectVarDesc> Choices(string[] names)
        {
            return names.Select((name, i) => new CustomSpecialEffectVarDesc(i, name, i)).ToList();
        }

        private static CustomSpecialEffectVarDesc Choice(string[] names, int value)
        {
            int index = value >= 0 && value < names.Length ? value : 0;
            return new CustomSpecialEffectVarDesc(index, names[index], index);
        }

        /// <summary>The effects, each at the index of its IdentifyID.</summary>
        public static void GetCustomSpecialEffectDescList(ref List<CustomSpecialEffectDesc> list)
        {
            list = EffectTypes.Select((type, i) => new CustomSpecialEffectDesc(i, EffectId(type), EffectNames[i], type)).ToList();
        }

        /// <summary>The effect's entry of the list; Plain for an effect the engine does not know.</summary>
        public static void TransferToCustomSpcialEffectDesc(CustomSpecialEffect effect, ref CustomSpecialEffectDesc desc)
        {
            int index = effect == null ? 0 : System.Array.FindIndex(EffectTypes, t => EffectId(t) == effect.SpecialFxID);
            if (index < 0)
                index = 0;
            desc = new CustomSpecialEffectDesc(index, EffectId(EffectTypes[index]), EffectNames[index], EffectTypes[index]);
        }

        public static void GetCustomSpecialEffectBlockTypes(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(BlockTypes); }
        public static void GetCustomSpecialEffectBlockShades(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(Shades); }
        public static void GetCustomSpecialEffectBlockDirections(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(Directions); }
        public static void GetCustomSpecialEffectBlockDepths(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(Depths); }
        public static void GetCustomSpecialEffectLadderTypes(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(LetterTypes); }
        public static void GetCustomSpecialEffectLadders(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(Counts); }
        public static void GetCustomSpecialEffectLadderDirections(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(Directions); }
        public static void GetCustomSpecialEffectLadderDepths(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(Depths); }
        public static void GetCustomSpecialEffectLayerTypes(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(BlockTypes); }
        public static void GetCustomSpecialEffectLayers(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(LayerCounts); }
        public static void GetCustomSpecialEffectLayerDirections(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(Directions); }
        public static void GetCustomSpecialEffectLayerDepths(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(Depths); }
        public static void GetCustomSpecialEffectStrataTypes(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(LetterTypes); }
        public static void GetCustomSpecialEffectStratas(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(Counts); }
        public static void GetCustomSpecialEffectStrataLetterStyles(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(LetterStyles); }
        public static void GetCustomSpecialEffectStrataDirectionStyles(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(DirectionStyles); }
        public static void GetCustomSpecialEffectZoomTypes(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(ZoomTypes); }
        public static void GetCustomSpecialEffectZoomSegments(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(Shades); }
        public static void GetCustomSpecialEffectZoomDirections(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(Directions); }
        public static void GetCustomSpecialEffectZoomDepths(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(Depths); }
        public static void GetCustomSpecialEffectOutlines(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(Outlines); }
        public static void GetCustomSpecialEffectOutlineSpacings(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(Spacings); }

        // The effect's four values read back as the choices they stand for.
        private static void Transfer(CustomSpecialEffect effect, string[][] choices, ref CustomSpecialEffectVarDesc zero,
            ref CustomSpecialEffectVarDesc one, ref CustomSpecialEffectVarDesc two, ref CustomSpecialEffectVarDesc three)
        {
            int[] values = effect == null ? new int[4] : new[] { effect.VariantZero, effect.VariantOne, effect.VariantTwo, effect.VariantThree };
            zero = Choice(choices[0], values[0]);
            one = Choice(choices[1], values[1]);
            if (choices.Length > 2) two = Choice(choices[2], values[2]);
            if (choices.Length > 3) three = Choice(choices[3], values[3]);
        }

        public static void TransferToBlockDesc(CustomSpecialEffect effect, ref CustomSpecialEffectVarDesc type, ref CustomSpecialEffectVarDesc shade,
            ref CustomSpecialEffectVarDesc direction, ref CustomSpecialEffectVarDesc depth)
        {
            Transfer(effect, new[] { BlockTypes, Shades, Directions, Depths }, ref type, ref shade, ref direction, ref depth);
        }

        public static void TransferToLadderDesc(CustomSpecialEffect effect, ref CustomSpecialEffectVarDesc type, ref CustomSpecialEffectVarDesc ladder,
            ref CustomSpecialEffectVarDesc direction, ref CustomSpecialEffectVarDesc depth)
        {
            Transfer(effect, new[] { LetterTypes, Counts, Directions, Depths }, ref type, ref ladder, ref direction, ref depth);
        }

        public static void TransferToLayerDesc(CustomSpecialEffect effect, ref CustomSpecialEffectVarDesc type, ref CustomSpecialEffectVarDesc layer,
            ref CustomSpecialEffectVarDesc direction, ref CustomSpecialEffectVarDesc depth)
        {
            Transfer(effect, new[] { BlockTypes, LayerCounts, Directions, Depths }, ref type, ref layer, ref direction, ref depth);
        }

        public static void TransferToStrataDesc(CustomSpecialEffect effect, ref CustomSpecialEffectVarDesc type, ref CustomSpecialEffectVarDesc strata,
            ref CustomSpecialEffectVarDesc letterStyle, ref CustomSpecialEffectVarDesc directionStyle)
        {
            Transfer(effect, new[] { LetterTypes, Counts, LetterStyles, DirectionStyles }, ref type, ref strata, ref letterStyle, ref directionStyle);
        }

        public static void TransferToZoomDesc(CustomSpecialEffect effect, ref CustomSpecialEffectVarDesc type, ref CustomSpecialEffectVarDesc segment,
            ref CustomSpecialEffectVarDesc direction, ref CustomSpecialEffectVarDesc depth)
        {
            Transfer(effect, new[] { ZoomTypes, Shades, Directions, Depths }, ref type, ref segment, ref direction, ref depth);
        }

        public static void TransferToOutlineDesc(CustomSpecialEffect effect, ref CustomSpecialEffectVarDesc outlines, ref CustomSpecialEffectVarDesc spacing)
        {
            CustomSpecialEffectVarDesc unused = null;
            Transfer(effect, new[] { Outlines, Spacings }, ref outlines, ref spacing, ref unused, ref unused);
        }

        public bool CanApplyCustomSpecialEffect()
        {
            return _document.Selection.Any(o => o.Property is TitleText || o.Property is ShapeEffect);
        }

        /// <summary>A copy of the effect of the (first) selected text or shape.</summary>
        public void GetCustomSpecialEffectData(ref CustomSpecialEffect effect)
        {
            foreach (EngineObject obj in _document.Selection)
            {
                CustomSpecialEffect current = obj.Property is TitleText ? ((TitleText)obj.Property).CustomSpecialEffect
                    : obj.Property is ShapeEffect ? ((ShapeEffect)obj.Property).CustomSpecialEffect : null;
                if (current != null)
                {
                    effect = Copy(current);
                    return;
                }
            }
        }

        public void ApplyCustomSpecialEffectData(CustomSpecialEffect effect)
        {
            if (effect == null || !CanApplyCustomSpecialEffect())
                return;
            _document.RecordUndo();
            foreach (EngineObject obj in _document.Selection)
            {
                if (obj.Property is TitleText)
                {
                    ((TitleText)obj.Property).CustomSpecialEffect = Copy(effect);
                    CustomizeColorController.SetSurfaces(obj);
                }
                else if (obj.Property is ShapeEffect)
                    ((ShapeEffect)obj.Property).CustomSpecialEffect = Copy(effect);
            }
        }

        public void ApplyCustomSpecialEffectPlain() { Apply(CustomSpecialEffectVarType.PAVT_NONE); }
        public void ApplyCustomSpecialEffectBalloon() { Apply(CustomSpecialEffectVarType.PAVT_BALLOON); }

        public void ApplyCustomSpecialEffectBlock(CustomSpecialEffectVarDesc type, CustomSpecialEffectVarDesc shade,
            CustomSpecialEffectVarDesc direction, CustomSpecialEffectVarDesc depth)
        {
            Apply(CustomSpecialEffectVarType.PAVT_BLOCK, type, shade, direction, depth);
        }

        public void ApplyCustomSpecialEffectLadder(CustomSpecialEffectVarDesc type, CustomSpecialEffectVarDesc ladder,
            CustomSpecialEffectVarDesc direction, CustomSpecialEffectVarDesc depth)
        {
            Apply(CustomSpecialEffectVarType.PAVT_LADDER, type, ladder, direction, depth);
        }

        public void ApplyCustomSpecialEffectLayer(CustomSpecialEffectVarDesc type, CustomSpecialEffectVarDesc layer,
            CustomSpecialEffectVarDesc direction, CustomSpecialEffectVarDesc depth)
        {
            Apply(CustomSpecialEffectVarType.PAVT_LAYERS, type, layer, direction, depth);
        }

        public void ApplyCustomSpecialEffectStrata(CustomSpecialEffectVarDesc type, CustomSpecialEffectVarDesc strata,
            CustomSpecialEffectVarDesc letterStyle, CustomSpecialEffectVarDesc directionStyle)
        {
            Apply(CustomSpecialEffectVarType.PAVT_STRATA, type, strata, letterStyle, directionStyle);
        }

        public void ApplyCustomSpecialEffectZoom(CustomSpecialEffectVarDesc type, CustomSpecialEffectVarDesc segment,
            CustomSpecialEffectVarDesc direction, CustomSpecialEffectVarDesc depth)
        {
            Apply(CustomSpecialEffectVarType.PAVT_ZOOM, type, segment, direction, depth);
        }

        public void ApplyCustomSpecialEffectOutline(CustomSpecialEffectVarDesc outlines, CustomSpecialEffectVarDesc spacing)
        {
            Apply(CustomSpecialEffectVarType.PAVT_OUTLINES, outlines, spacing);
        }

        private void Apply(CustomSpecialEffectVarType type, params CustomSpecialEffectVarDesc[] choices)
        {
            int[] values = choices.Select(c => c == null ? 0 : c.Value).Concat(new int[4]).Take(4).ToArray();
            ApplyCustomSpecialEffectData(new CustomSpecialEffect
            {
                SpecialFxID = EffectId(type),
                VariantZero = values[0],
                VariantOne = values[1],
                VariantTwo = values[2],
                VariantThree = values[3]
            });
        }

        private static CustomSpecialEffect Copy(CustomSpecialEffect effect)
        {
            return new CustomSpecialEffect
            {
                SpecialFxID = effect.SpecialFxID,
                VariantZero = effect.VariantZero,
                VariantOne = effect.VariantOne,
                VariantTwo = effect.VariantTwo,
                VariantThree = effect.VariantThree
            };
        }
    }
}
