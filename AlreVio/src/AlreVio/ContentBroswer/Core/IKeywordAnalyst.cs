using System.Collections.Generic;

namespace ContentBroswer.Core
{
    /// <summary>
    /// Something whose content carries keywords, e.g. a category: the keywords found in it.
    /// System keywords start with "@".
    /// </summary>
    public interface IKeywordAnalyst
    {
        IEnumerable<string> GetSupportedKeywords();
    }
}
