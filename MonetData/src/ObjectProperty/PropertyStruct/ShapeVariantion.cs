/*
 * Settings for how a shape sits in its frame: a frame shape number, cutout and keep-in-frame
 * flags, outline thickness, both flips, and integer rotate and skew angles. All start at zero or
 * false.
 */
namespace MonetData.ObjectProperty.PropertyStruct
{
    public class ShapeVariantion
    {
        public int FrameShape { get; set; }

        public bool IsCutout { get; set; }

        public bool IsKeepInFrame { get; set; }

        public int OutlineThickness { get; set; }

        public bool IsVerticalFlipped { get; set; }

        public bool IsHorizontalFlipped { get; set; }

        public int RotateAngle { get; set; }

        public int SkewAngle { get; set; }
    }
}
