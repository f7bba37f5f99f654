/*
 * Points a SearchEngine at the database path that DbAccessor.Roots maps to the given content root
 * category.
 */
using ContentManagement.Client;
using ContentManagement.Interface;

namespace AlreVio
{    
    public class ZenmezoSearchEngine : SearchEngine
    {
        public ZenmezoSearchEngine(IStorageCategory contentRootCategory)
        {
            var path = DbAccessor.Roots[contentRootCategory];
            this.SetDatabasePath(path);
        }
    }
}
