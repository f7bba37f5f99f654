/*
 * Stored category node with ID and LeftID/RightID numbers. ContentDbLoader nests a node under a
 * parent whose LeftID-RightID range holds its LeftID.
 */
using System.Collections.Generic;

namespace ContentManagement.Interface
{
    public interface IStorageCategory
    {
        int ID { get; set; }
        int LeftID { get; set; }
        int RightID { get; set; }

        string Name { get; set; }
        IStorageCategory StorageParent { get; set; }
        IList<IStorageCategory> StorageCategoryChildren { get;}
        IList<IContent> ContentChildren { get;}

        IList<IContent> GetSearchResult(IList<int> keywordIDs);
        IStorageCategory GetRootStorageCategory();
    }
}
