/*
 * Struct marked NativeCppClass whose static Fill passes both pointers straight to
 * Module1.IdentityPointer without reading them.
 */
namespace std
{
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    internal struct PointerFiller
    {
        [System.Runtime.CompilerServices.SpecialName]
        unsafe public static void Fill(PointerFiller* first, PointerFiller* second)
        {
            Module1.IdentityPointer(first, second);
        }
    }
}
