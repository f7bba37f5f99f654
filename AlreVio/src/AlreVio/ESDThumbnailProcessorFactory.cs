/*
 * Creates a fresh ESDThumbnailProcessor for each CreateProcessor call, with no shared state.
 */
using BrowserUtil;

namespace AlreVio
{
    internal class ESDThumbnailProcessorFactory : IThumbnailProcessorFactory
    {
        public ESDThumbnailProcessorFactory()
        {
        }

        public IThumbnailProcessor CreateProcessor()
        {
            return new ESDThumbnailProcessor();
        }
    }
}
