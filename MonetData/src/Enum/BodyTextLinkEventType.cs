namespace MonetData.Enum
{
    /// <summary>
    /// Requests and navigation steps for body text linked across pages.
    /// </summary>
    public enum BodyTextLinkEventType
    {
        Link,               //Link request
        Unlink,             //Unlink request
        GoPrev,             //Go to linked body text head on previous page
        GoNext              //Go to linked body text head on next page
    }
}
