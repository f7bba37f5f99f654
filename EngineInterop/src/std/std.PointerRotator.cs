/*
 * Struct marked NativeCppClass whose static Rotate forwards both pointers unchanged to Module1.prc
 * with no other work.
 */
namespace std
{
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct PointerRotator
    {
        [System.Runtime.CompilerServices.SpecialName]
        unsafe public static void Rotate(PointerRotator* first, PointerRotator* second)
        {
            Module1.prc(first, second);
        }
    }
}
