/*
 * Supplies thumbnails for downloadable items by extracting them from archive files and caching
 * them on disk. The factory returns a new processor on every call; Process flags the whole list as
 * downloading before any work, then for each item without a cached file extracts the image, saves
 * it and signals it ready.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContentManagement.Interface;
using System.IO;
using AexReader;
using Welridex;
using BrowserUtil;
using Telranix.PrintArtist.InterOp;

namespace AlreVio
{
    internal class RetailThumbnailProcessorFactory : IThumbnailProcessorFactory
    {
        #region IThumbnailProcessorFactory Members

        public IThumbnailProcessor CreateProcessor()
        {
            return new RetailThumbnailProcessor();
        }

        #endregion
    }

    internal class RetailThumbnailProcessor : IThumbnailProcessor
    {
        #region IThumbnailProcessor Members

        public bool Allocated
        {
            get;
            set;
        }

        public virtual  void Process(List<IDownloadableThumbnail> list)
        {
            foreach (IDownloadableThumbnail d in list)
            {
                // All items are flagged up front, so later items already show as busy while
                // earlier ones are being extracted.
                d.IsDownloading = true;
            }

            foreach (IDownloadableThumbnail d in list)
            {
                try
                {
                    // If the image doesn't exist, extract it, and save it locally
                    if (!File.Exists(d.CachedThumbnailPath))
                    {
                        ILaxAexContent laxAexContent = d as ILaxAexContent;
                        if (laxAexContent != null)
                        {
                            int quality = 2;
                            // Low-memory mode drops non-graphic content to quality 1, and graphics
                            // keep 2. If the item is not a ZenmezoContent, the cast yields null
                            // and the item is skipped via the empty catch below.
                            if (ConfigReader.IsLessMemory && (laxAexContent as ZenmezoContent).ContentType != ZenmezoContentType.Graphic)
                                quality = 1;

                            if (File.Exists(laxAexContent.LaxAexPath))
                            {
                                // A null result means nothing was extracted, and the item is left
                                // unsignalled.
                                byte[] data = AexProcessor.ExtractThumbnailData(laxAexContent.LaxAexPath, laxAexContent.Index, quality);
                                if (data != null)
                                {
                                    // Save the thumbnail for future use
                                    try
                                    {
                                        File.WriteAllBytes(d.CachedThumbnailPath, data);
                                    }
                                    catch (Exception exception)
                                    {
                                        // A failed save is reported but the data is still handed
                                        // to the item, so only the on-disk cache is lost.
                                        CSReportError.ReportError("Exception occurred during saving cached thumbnail: " + exception.Message);
                                    }

                                    d.SignalThumbnailReady(data);
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    // Runs for every item, including ones whose extraction threw and was swallowed
                    // by the empty catch, so no item stays flagged as downloading.
                    d.IsDownloading = false;
                }
            }
        }
        #endregion
    }
}
