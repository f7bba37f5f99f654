namespace EngineInterop
{
    public class ObjectGroupControllerInterop : ControllerBaseInterop
    {
        unsafe public ObjectGroupControllerInterop(app_BasicView* lpView)
            : base(lpView)
        {
        }
    }
}
