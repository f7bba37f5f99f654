namespace WpfPhotoEditor
{
    /// <summary>
    /// Purposes the toolbars log a click under (the first argument of PhotoEditWindow.UELog).
    /// </summary>
    internal static class UELogs
    {
        internal static class UELogPurpose
        {
            /// <summary>
            /// A click on an effect; the group number UEEventIDs gives every Effect_* tool.
            /// </summary>
            internal const int UELOGPUR_TOOLCLICKS = (int)UserExperience.UEEventIDs.Effect_Blur;
        }
    }
}
