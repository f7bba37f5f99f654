/*
 * Struct marked NativeCppClass whose static Advance passes both pointers unchanged to
 * Module1.SetIntAllocator, doing no work of its own.
 */
namespace std
{
    [Microsoft.VisualC.DebugInfoInPDB]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct PointerAdvancer
    {
        [System.Runtime.CompilerServices.SpecialName]
        unsafe public static void Advance(PointerAdvancer* first, PointerAdvancer* second)
        {
            Module1.SetIntAllocator(first, second);
        }
    }
}
