/*
 * Keyword ID membership test for one ID, or for a list with an all flag.
 */
using System.Collections.Generic;

namespace ContentManagement.Interface
{
    public interface IKeywordSet
    {
        bool Contains(IList<int> keywordIDs, bool bContainsAll);
        bool Contains(int keywordID);
    }
}
