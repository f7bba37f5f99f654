/*
 * Holds a vector graphic's color effect, custom color surface list, path link and frame shape
 * variation.
 */
using MonetData.Enum;
using MonetData.Event;
using MonetData.ObjectProperty.Base;
using MonetData.ObjectProperty.PropertyStruct;
using MonetData.Struct;
using System.Collections.Generic;

namespace MonetData.ObjectProperty.ElementProperty
{
    public class VectorGraphic : ObjectPropertyBase
    {
        /// <summary>
        /// Only the color members are created here. ShapeVariantion and PathLink start null, so
        /// ShapeVariantion must be assigned before its fields are read.
        /// </summary>
        public VectorGraphic() : base()
        {            
        	ColorEffect = new ColorEffect();
        	CustomColorSurfaceList = new List<CustomColorSurfaceDesc>();
        }

        public ColorEffect ColorEffect { get; set; }

        public List<CustomColorSurfaceDesc> CustomColorSurfaceList { get; set; }

        public string PathLink { get; set; }

        public ShapeVariantion ShapeVariantion { get; set; }
    }
}
