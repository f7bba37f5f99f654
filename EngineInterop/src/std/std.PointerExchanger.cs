/*
 * Struct marked NativeCppClass whose static Exchange forwards both pointers unchanged to
 * Module1.qcg and adds no logic.
 */
namespace std
{
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct PointerExchanger
    {
        [System.Runtime.CompilerServices.SpecialName]
        unsafe public static void Exchange(PointerExchanger* first, PointerExchanger* second)
        {
            Module1.qcg(first, second);
        }
    }
}
