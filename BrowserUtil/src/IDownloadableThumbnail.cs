using System;
using System.Windows.Media;

namespace BrowserUtil
{
    /// <summary>
    /// A thumbnail that can be fetched on demand and tracks its own cache, download and failure
    /// state.
    /// </summary>
    public interface IDownloadableThumbnail
    {
        /// <summary>
        /// Getter of cache status of the thumbnail
        /// </summary>
        bool IsThumbnailCached { get; }

        string CachedThumbnailPath { get; set; }

        /// <summary>
        /// Getter/Setter of the actual thumbnail data
        /// </summary>
        ImageSource Thumbnail { get; set; }

        /// <summary>
        /// Getter/Setter of the downloading status
        /// </summary>
        bool IsDownloading { get; set; }

        /// <summary>
        /// Getter/Setter of the failed count
        /// </summary>
        byte FailedCount { get; set; }

        /// <summary>
        /// Signal that the thumbnail downloading is finished
        /// </summary>
        void SignalThumbnailReady(Byte[] data);
    }
}
