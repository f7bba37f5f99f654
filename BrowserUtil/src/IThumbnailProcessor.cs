/*
 * Declares a processor contract that takes a list of downloadable thumbnails, plus a factory that
 * creates processors.
 */
using System.Collections.Generic;
using System.Windows;

namespace BrowserUtil
{
    public interface IThumbnailProcessor
    {
        bool Allocated { get; set; }

        void Process(List<IDownloadableThumbnail> list);
    }

    public interface IThumbnailProcessorFactory
    {
        IThumbnailProcessor CreateProcessor();
    }
}
