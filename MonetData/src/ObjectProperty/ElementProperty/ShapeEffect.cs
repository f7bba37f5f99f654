/*
 * Groups the effects applied to a shape: a 2D effect, a 3D effect, the frame shape variation, a
 * color effect, custom color surfaces and a custom special effect. Each of the six is a settable
 * reference.
 */
using MonetData.Enum;
using MonetData.Event;
using MonetData.ObjectProperty.Base;
using MonetData.ObjectProperty.PropertyStruct;
using MonetData.Struct;
using System.Collections.Generic;
using System.Windows;

namespace MonetData.ObjectProperty.ElementProperty
{
    public class ShapeEffect : ObjectPropertyBase
    {
        /// <summary>
        /// Creates a fresh object for each member, so a new instance can be filled in without null
        /// checks and shares no sub-object with another instance.
        /// </summary>
        public ShapeEffect()
            : base()
        {
            ShapeVariantion = new ShapeVariantion();
            ShapeEffect3D = new ShapeEffect3D();
            ShapeEffect2D = new ShapeEffect2D();            
            ColorEffect = new ColorEffect();
            CustomColorSurfaceList = new List<CustomColorSurfaceDesc>();
            CustomSpecialEffect = new CustomSpecialEffect();
        }

        public ShapeEffect2D ShapeEffect2D { get; set; }

        public ShapeEffect3D ShapeEffect3D { get; set; }

        public ShapeVariantion ShapeVariantion { get; set; }

        public ColorEffect ColorEffect { get; set; }

        public List<CustomColorSurfaceDesc> CustomColorSurfaceList { get; set; }

        public CustomSpecialEffect CustomSpecialEffect { get; set; }
    }    
}
