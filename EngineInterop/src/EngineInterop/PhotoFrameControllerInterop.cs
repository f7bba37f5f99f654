/*
 * Exposes a parameterless EndPhotoFrameEditing that always calls the base overload with true.
 */
namespace EngineInterop
{
    public partial class PhotoFrameControllerInterop:ControllerBaseInterop
    {
        unsafe public PhotoFrameControllerInterop(app_BasicView* lpView) :base(lpView)
        {
        }

        public void EndPhotoFrameEditing()
        {
            base.EndPhotoFrameEditing(true);
        }
    }
}
