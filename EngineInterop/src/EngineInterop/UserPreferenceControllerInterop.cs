/*
 * Preferences controller that only hands its view pointer to ControllerBaseInterop.
 */
namespace EngineInterop
{
    public class UserPreferenceControllerInterop:ControllerBaseInterop
    {
        unsafe public UserPreferenceControllerInterop(app_BasicView* lpView) : base(lpView) { }
        }
}
