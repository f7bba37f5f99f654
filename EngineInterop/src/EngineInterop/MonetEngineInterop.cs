/*
 * Returns Module1.aaoy applied to Module1.zof(), marshalled as a one-byte boolean.
 */
using System.Runtime.InteropServices;

namespace EngineInterop
{
    public class MonetEngineInterop
    {
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public static bool IsMonetInitialized()
        {
            return Module1.aaoy(Module1.zof());
        }
    }
}
