/*
 * View-based controller that adds nothing beyond ControllerBaseInterop's stored view pointer.
 */
namespace EngineInterop
{
    public class FaceNavigationControllerInterop:ControllerBaseInterop
    {
        unsafe public FaceNavigationControllerInterop(app_BasicView* lpView) : base(lpView) { }
    }
}
