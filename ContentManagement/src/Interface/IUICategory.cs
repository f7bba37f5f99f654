/*
 * UI category node with a parent, child categories, child content and a keyword search taking one
 * or two ID lists.
 */
using System.Collections.Generic;

namespace ContentManagement.Interface
{
    public interface IUICategory
    {
        string UIName { get; set; }
        IUICategory UIParent { get; set; }
        IList<IUICategory> CategoryChildren { get;}
        IList<IContent> ContentChildren { get;}

        IList<IContent> GetSearchResult(IList<int> keywordIDs);
        IList<IContent> GetSearchResult(IList<int> keywordIDs, IList<int> keyidsTone);
    }
}
