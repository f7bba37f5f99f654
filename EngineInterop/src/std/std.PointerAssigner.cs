/*
 * Declares a 24-byte sequential struct with no fields, so PointerAssigner* arithmetic steps 24
 * bytes. Assign passes both pointers to Module1.qbn, and Destroy passes its pointer to
 * Module1.qbo, unchanged.
 */
namespace std
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    internal struct PointerAssigner
    {
        [System.Runtime.CompilerServices.SpecialName]
        unsafe public static void Assign(PointerAssigner* first, PointerAssigner* second)
        {
            Module1.qbn(first, second);
        }
        [System.Runtime.CompilerServices.SpecialName]
        unsafe public static void Destroy(PointerAssigner* value)
        {
            Module1.qbo(value);
        }
    }
}
