/*
 * Source of content: lists content under a path, builds its root category, trims paths and returns
 * its filter.
 */
using System.Collections.Generic;

namespace ContentManagement.BuildDatabase.Source
{
    public interface IContentSourceProvider
    {
        List<IContentSource> GetAllContent(string sourcePath);
        string QualifyPathForMedusa(string src, string refPath);
        ICategorySource GetRootCategory(string sourcePath);
        object GetFilter();
    }
}
