/*
 * Selects which side of a binding to update: source, target or both.
 */
namespace Telranix.PhotoEffectUILib.Controls
{
    public enum UpdateBindingType
    {
        Source = 0,
        Target = 1,
        Both = 2,
    }
}
