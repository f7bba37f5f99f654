using ContentManagement.DataModel;
using ContentManagement.Interface;

namespace AlreVio
{
    /// <summary>
    /// Content factory of the layout, blank layout and graphic catalogues: plain storage
    /// categories and ZenmezoContent items, which can be downloaded and carry thumbnails.
    /// </summary>
    public class DownloadableContentFactory : IContentFactory
    {
        public IStorageCategory CreateCategory()
        {
            return new StorageCategory();
        }

        public IContent CreateContent()
        {
            return new ZenmezoContent();
        }

        public IKeywordSet CreateKeywordSet(string dbData)
        {
            return new KeywordSet(dbData);
        }
    }
}
