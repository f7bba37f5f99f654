using ContentManagement.DataModel;

namespace AlreVio
{
    /// <summary>
    /// A category as the browser shows it: one node of the tree ContentRoot.GenerateUICategory
    /// builds over a storage category (card-pack content merged in). UIName is what a tree
    /// template binds to.
    /// </summary>
    public class ZenmezoCategory : UICategory
    {
        public override string ToString()
        {
            return UIName;
        }
    }
}
