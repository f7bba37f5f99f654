/*
 * Stores a native command-controller pointer it never reads; its single query,
 * DoContextCustomizeColor, returns false on every call, marshalled to native callers as a one-byte
 * boolean.
 */
using System.Runtime.InteropServices;

namespace EngineInterop
{
    public class ColorEffectControllerInterop
    {
        unsafe public ColorEffectControllerInterop(doc_CommandController* lpCommandController) 
        {
            m_lpCommandController = lpCommandController;
        }
        unsafe private ColorEffectControllerInterop()
        {
        }
        unsafe private  doc_CommandController* m_lpCommandController;

        [return: MarshalAs(UnmanagedType.U1)]
    	public bool DoContextCustomizeColor()
    	{
            return  false;
        }
    }
}
