// Stand-in for an element of the native engine's document tree: the property block the program
// reads (title text, graphic, photo frame, shape, calendar) with the placement the engine kept
// beside it. Nothing is rendered from it.
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using MonetData.ObjectProperty.Base;

namespace MonetEngine
{
    internal class EngineObject
    {
        private static readonly MethodInfo _memberwiseClone =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        public ObjectPropertyBase Property;
        public Rect Bounds;            // inches on the page
        public int Angle;              // degrees
        public int Skew;               // degrees
        public int OutlineThickness;
        public Color FaceColor = Colors.Black;
        public Color OutlineColor = Colors.Black;
        public int Layer;
        public int Page;
        // Photo placed in a photo frame, and how it sits in the frame.
        public double PhotoScale = 1.0;
        public Vector PhotoOffset;
        public int PhotoAngle;

        public EngineObject(ObjectPropertyBase property, Rect bounds, int layer, int page)
        {
            Property = property;
            Bounds = bounds;
            Layer = layer;
            Page = page;
        }

        // The property blocks are flat data, so a memberwise copy of the block and of the
        // placement is a full snapshot for undo, duplicate and the clipboard.
        public EngineObject Clone()
        {
            EngineObject copy = (EngineObject)MemberwiseClone();
            copy.Property = CopyOf(Property);
            return copy;
        }

        // A memberwise copy of a block of flat data (null stays null).
        internal static T CopyOf<T>(T block) where T : class
        {
            return block == null ? null : (T)_memberwiseClone.Invoke(block, null);
        }
    }
}
