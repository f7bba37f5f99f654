namespace Telranix.PhotoEffectUILib.Adorners
{
    /// <summary>
    /// Values are explicit so stored numbers keep their meaning.
    /// </summary>
    public enum AdornerType
    {
        Crop = 0,
        Point = 1,
        DrawTool = 2,
        CloneTool = 3,
        Resizing = 4,

        // Names other versions of the editor use for the same adorners.
        RubberSelector = Crop,
        RUBBER_SELECTOR = Crop,
        RubberBand = Crop,
        PositionChanging = Point,
        DRAWING = DrawTool,
        CLONE = CloneTool,
        REDEYE = Resizing,
        Crosshair = Resizing,
    }
}
