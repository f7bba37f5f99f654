using ContentManagement.DataModel;
using ContentManagement.Interface;

namespace AlreVio
{
    /// <summary>
    /// Content factory of the quote catalogue: plain storage categories and QuoteContent items.
    /// </summary>
    public class QuoteContentFactory : IContentFactory
    {
        public IStorageCategory CreateCategory()
        {
            return new StorageCategory();
        }

        public IContent CreateContent()
        {
            return new QuoteContent();
        }

        public IKeywordSet CreateKeywordSet(string dbData)
        {
            return new KeywordSet(dbData);
        }
    }
}
