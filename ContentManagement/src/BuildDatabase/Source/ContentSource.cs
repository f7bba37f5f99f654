/*
 * Plain settable record of a source item's path, name, index and size, with no checks.
 */
namespace ContentManagement.BuildDatabase.Source
{
    public class ContentSource : IContentSource
    {
        #region IContentSource Members

        public string Path { get; set; }
        public string Name { get; set; }
        public int Index { get; set; }
        public int SizeInBytes { get; set; }

        #endregion
    }
}
