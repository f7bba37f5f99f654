/*
 * Zoom controller: forwards its native view pointer to ControllerBaseInterop, adding no members.
 */
using System.Windows.Interop;
using System.Windows;

namespace EngineInterop
{
    public class ZoomControllerInterop : ControllerBaseInterop
    {
        unsafe public ZoomControllerInterop(app_BasicView* lpView)
            : base(lpView)
        {
        }
    }
}
