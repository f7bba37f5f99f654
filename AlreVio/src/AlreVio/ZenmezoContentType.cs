namespace AlreVio
{
    /// <summary>
    /// Which catalogue a content item belongs to; it decides the folders its file, its cached copy
    /// and its thumbnail live in.
    /// </summary>
    public enum ZenmezoContentType
    {
        Layout,
        BlankLayout,
        Graphic,
    }
}
