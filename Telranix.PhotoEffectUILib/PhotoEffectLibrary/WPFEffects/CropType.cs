namespace Telranix.PhotoEffectLibrary.WPFEffects
{
    /// <summary>
    /// Shape of a crop selection. The callers name the same shapes in three ways; the later
    /// names are aliases of the first four.
    /// </summary>
    public enum CropType
    {
        Rect = 0,
        Oval = 1,
        Free = 2,
        Preset = 3,

        Normal = Rect,
        CROP_RECTANGLE = Rect,
        Predefined = Oval,
        FreeStyle = Free,
        Shape = Preset,
    }
}
