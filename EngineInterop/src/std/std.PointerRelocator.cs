/*
 * Struct marked NativeCppClass; its static Relocate hands both pointers unchanged to
 * Module1.SetAllocator and does nothing else.
 */
namespace std
{
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    internal struct PointerRelocator
    {
        [System.Runtime.CompilerServices.SpecialName]
        unsafe public static void Relocate(PointerRelocator* first, PointerRelocator* second)
        {
            Module1.SetAllocator(first, second);
        }
    }
}
