/*
 * Content with a read-only list of section strings; ContentDbLoader reads no IndexID for it.
 */
using System.Collections.Generic;

namespace ContentManagement.Interface
{
    public interface IQuoteSupport
    {
        IList<string> Sections { get;}
    }
}
