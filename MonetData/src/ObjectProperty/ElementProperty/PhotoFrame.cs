/*
 * Stores a photo frame's placeholder state with its placeholder and frame path strings. No
 * constructor sets them, so HolderState starts at None and both paths start null.
 */
using MonetData.Enum;
using MonetData.Event;
using MonetData.ObjectProperty.Base;

namespace MonetData.ObjectProperty.ElementProperty
{
    public class PhotoFrame : ObjectPropertyBase
    {
        public enum State
        {
            None = 0,
            HasPlaceHolder
        }

        public PhotoFrame.State HolderState { get; set; }

        public string PlaceHolderPath { get; set; }

        public string FramePathLink { get; set; }

    }
}
