/*
 * Creates category, content and keyword-set objects; keyword sets are built from database text.
 */
namespace ContentManagement.Interface
{
    public interface IContentFactory
    {
        IStorageCategory CreateCategory();
        IContent CreateContent();

        IKeywordSet CreateKeywordSet(string dbData);
    }
}
