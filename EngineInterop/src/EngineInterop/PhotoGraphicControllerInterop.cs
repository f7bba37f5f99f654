/*
 * Reports that a photo can be edited exactly when GetImageData returns a non-null pointer.
 */
using System.Windows.Interop;
using System.Windows;
using System.Runtime.InteropServices;

namespace EngineInterop
{
    public partial class PhotoGraphicControllerInterop : ControllerBaseInterop
    {
        unsafe public PhotoGraphicControllerInterop(app_BasicView* lpView) : base(lpView) { }

        
        /// <summary>
        /// U1 marshals the result as a single byte for native callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CanEditPhoto()
        {
            return null != GetImageData();
        }
    }
}
