/*
 * Tab-stops controller that only hands its view pointer to ControllerBaseInterop.
 */
namespace EngineInterop
{
    public class TabStopsControllerInterop: ControllerBaseInterop
    {
        unsafe public TabStopsControllerInterop(app_BasicView* lpView)
            : base(lpView)
        {
        }
    }
}
