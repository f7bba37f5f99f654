namespace Telranix.ContentBrowser.Extension
{
    /// <summary>
    /// A node of the content browser's tree: a name under its parent node (null at the top).
    /// </summary>
    public class ContentItem
    {
        public string Name { get; set; }

        public ContentItem Parent { get; set; }
    }
}
