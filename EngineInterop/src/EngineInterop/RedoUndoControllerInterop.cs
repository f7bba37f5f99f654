/*
 * Controller that passes its native view pointer to ControllerBaseInterop, nothing more.
 */
namespace EngineInterop
{
    public class RedoUndoControllerInterop : ControllerBaseInterop
    {
         unsafe public RedoUndoControllerInterop(app_BasicView* lpView) : base(lpView)
         {
         }
    }
}
