namespace EngineInterop
{
    public class ObjectControllerInterop : ControllerBaseInterop
    {
        unsafe public ObjectControllerInterop(app_BasicView* lpView) : base(lpView) { }
    }
}
