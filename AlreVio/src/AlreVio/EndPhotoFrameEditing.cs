using MonetFramework;

namespace AlreVio
{
    /// <summary>
    /// Ends the photo-frame editing mode of the active view (started by the photo-frame toolbar),
    /// so that a command acting on the document sees the frame's finished state.
    /// </summary>
    public static class EndPhotoFrameEditing
    {
        /// <summary>
        /// Does nothing when no view is active.
        /// </summary>
        public static void DoIt()
        {
            if (MonetApplication.Me.ActiveView != null)
            {
                MonetApplication.Me.ActiveView.PhotoFrameController.EndPhotoFrameEditing();
            }
        }
    }
}
