/*
 * Struct marked NativeCppClass whose static Reverse forwards both pointers unchanged to
 * Module1.prh with no other work.
 */
namespace std
{
    [Microsoft.VisualC.DebugInfoInPDB]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct PointerReverser
    {
        [System.Runtime.CompilerServices.SpecialName]
        unsafe public static void Reverse(PointerReverser* first, PointerReverser* second)
        {
            Module1.prh(first, second);
        }
    }
}
