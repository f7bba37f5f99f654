using System.Windows.Media.Imaging;

namespace Telranix.PhotoEffectLibrary.Base
{
    /// <summary>
    /// One photo effect: Apply takes a bitmap and returns a new bitmap with the effect computed
    /// from its pixels; the source is left unchanged.
    /// </summary>
    public interface IEffect
    {
        string DisplayName { get; }

        BitmapSource Apply(BitmapSource source);
    }
}
