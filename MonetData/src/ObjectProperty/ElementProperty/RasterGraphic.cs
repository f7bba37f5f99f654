/*
 * Holds a raster image's file path and its frame shape variation. The constructor creates the
 * ShapeVariantion so it is non-null on a new instance, while PhotoFilePath starts null.
 */
using MonetData.Enum;
using MonetData.Event;
using MonetData.ObjectProperty.Base;
using MonetData.ObjectProperty.PropertyStruct;

namespace MonetData.ObjectProperty.ElementProperty
{
    public class RasterGraphic : ObjectPropertyBase
    {
        public RasterGraphic() : base()
        {
            ShapeVariantion = new ShapeVariantion();
        }
        
        public string PhotoFilePath { get; set; }

        public ShapeVariantion ShapeVariantion { get; set; }
    }
}
