/*
 * Source tree node that also lists its child categories and child content items.
 */
using System.Collections.Generic;

namespace ContentManagement.BuildDatabase.Source
{
    public interface ICategorySource : IContentSource
    {
        List<ICategorySource> GetCategoryChildren();
        List<IContentSource> GetContentChildren();
    }

}
