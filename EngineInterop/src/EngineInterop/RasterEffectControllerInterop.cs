/*
 * View-based controller that only forwards its view pointer to the base.
 */
namespace EngineInterop
{
    public class RasterEffectControllerInterop : ControllerBaseInterop
    {
        unsafe public RasterEffectControllerInterop(app_BasicView* lpView) : base(lpView) { }
    }
}
