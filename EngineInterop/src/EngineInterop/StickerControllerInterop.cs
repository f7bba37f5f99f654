/*
 * Sticker controller that only hands its view pointer to ControllerBaseInterop.
 */
namespace EngineInterop
{
    public class StickerControllerInterop: ControllerBaseInterop
    {
        unsafe public StickerControllerInterop(app_BasicView* lpView)
            : base(lpView)
        {
        }
    }
}
