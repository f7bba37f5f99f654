namespace ContentManagement.BuildDatabase.Source
{
    // Content with no children in the "source tree".
    public interface IContentSource
    {
        string Path { get; set; }
        string Name { get; set; }
        /// <summary>
        /// Category sources that implement this interface throw on Index and SizeInBytes.
        /// </summary>
        int Index { get; set; }
        int SizeInBytes { get; set; }
    }

}
