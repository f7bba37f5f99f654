/*
 * Controller that only passes its native view pointer to ControllerBaseInterop.
 */
namespace EngineInterop
{
    public class ClipboardControllerInterop: ControllerBaseInterop
    {
        unsafe public ClipboardControllerInterop(app_BasicView* lpView)
            : base(lpView)
        {
        }
    }
}
