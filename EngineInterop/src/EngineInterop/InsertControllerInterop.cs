/*
 * Insert controller: forwards its native view pointer to ControllerBaseInterop, adding no members.
 */
using System.Windows.Interop;
using System.Windows;

namespace EngineInterop
{
    public class InsertControllerInterop:ControllerBaseInterop
    {
        unsafe public InsertControllerInterop(app_BasicView *lpView):base(lpView)
        {
        }
    }
}
