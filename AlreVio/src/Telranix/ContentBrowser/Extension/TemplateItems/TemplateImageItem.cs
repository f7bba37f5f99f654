namespace Telranix.ContentBrowser.Extension.TemplateItems
{
    /// <summary>
    /// A template (layout file) in the content browser's tree; Parent is the category it is in.
    /// </summary>
    public class TemplateImageItem : ContentItem
    {
    }
}
