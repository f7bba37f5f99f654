/*
 * Content that carries a settable favorite flag and an update call.
 */
namespace ContentManagement.Interface
{
    public interface IFavoriteSupport
    {
        bool IsFavorite { get; set; }
        void UpdateDbPropIsFavorite();
    }
}
