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
    }
}
