using System.Drawing;

namespace HCS.Resources
{
    /// <summary>The program's images. The logo shown on the header card is a blank placeholder: the original image is not in the repository.</summary>
    internal static class Images
    {
        internal static Image Logo => Image.FromStream(typeof(Images).Assembly.GetManifestResourceStream("HCS.Resources.logo.png"));
    }
}
