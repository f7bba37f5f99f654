/*
 * Content item with ID, names, storage parent, keyword set, pack ID and index ID, plus lookups of
 * its root category and category path.
 */
namespace ContentManagement.Interface
{
    public interface IContent
    {
        int ID { get; set; }
        string Name { get; set; }
        string UIName { get; set; }
        IStorageCategory StorageParent { get; set; }
        IKeywordSet KeywordSet { get; set; }

        int PackID { get; set; }
        int IndexID { get; set; }

        IStorageCategory GetRootStorageCategory();
        string GetFullCategoryPath(out IStorageCategory root);
        string GetFullCategoryPath();
    }
}
