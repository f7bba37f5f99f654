/*
 * Keeps a command-controller pointer it never reads; both 3D-effect calls return false
 * unconditionally, so the effect is never offered and never reported done.
 */
using System.Runtime.InteropServices;

namespace EngineInterop
{
    public class ShapeEffectControllerInterop
    {
        unsafe public ShapeEffectControllerInterop(doc_CommandController* lpCommandController)
        {
            m_lpCommandController = lpCommandController;
        }
        unsafe private ShapeEffectControllerInterop()
        {
        }
        unsafe private doc_CommandController* m_lpCommandController;
	
        [return: MarshalAs(UnmanagedType.U1)]
        public bool DoCustom3DEffect()
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CanCustom3DEffect()
        {
            return false;
        }
    }
}
