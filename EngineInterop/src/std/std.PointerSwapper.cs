/*
 * Struct marked NativeCppClass whose static Swap passes both pointers unchanged to
 * Module1.SetEntryAllocator and does nothing else.
 */
namespace std
{
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.DebugInfoInPDB]
    internal struct PointerSwapper
    {
        [System.Runtime.CompilerServices.SpecialName]
        unsafe public static void Swap(PointerSwapper* first, PointerSwapper* second)
        {
            Module1.SetEntryAllocator(first, second);
        }
    }
}
