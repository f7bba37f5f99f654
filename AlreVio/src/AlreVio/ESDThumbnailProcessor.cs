/*
 * Fetches thumbnails that are not cached yet and hands their bytes to each waiting item. It first
 * runs the base retail processing, then asks a web service for every missing thumbnail in one
 * batch call, trying a primary URL and then a secondary one. Each returned image is matched back
 * to its list item by relative path, signalled as ready and written to the item's cache file. A
 * static counter shared by all instances records failed batches and is reset by a successful one.
 * A per-item HTTP download path handles one item at a time and also tracks failures per item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.IO;
using System.Windows.Controls;

using ContentManagement;
using ContentManagement.Interface;

using Welridex;
using BrowserUtil;
using Telranix.PrintArtist.InterOp;
using AlreVio.ESDWebService;
using ContentBroswer.Core;

namespace AlreVio
{
    class ESDThumbnailProcessor : RetailThumbnailProcessor
    {
        /// <summary>
        /// Shared by every instance and changed only through Interlocked, so threads running
        /// Process at the same time can update it. A successful batch sets it back to 0.
        /// </summary>
        public static long TotalFailedCount = 0;

        private static readonly int YellowTraffic_MaxConcurrentDownloadProcessor = 3;
        private static readonly int OrangeTraffic_MaxConcurrentDownloadProcessor = 2;
        private static readonly int RedTraffic_MaxConcurrentDownloadProcessor = 1;
        
        private const string THUMBNAIL_EXT = ".thumb";

        /// <summary>
        /// The base processor runs over the whole list first. Items it caches are then skipped by
        /// the web service pass, because that pass checks for the cache file before asking the
        /// server.
        /// </summary>
        public override void Process( List<IDownloadableThumbnail> list )
        {
            base.Process(list);
            bool bWebService = true;
            this.Process(list, bWebService);
        }

        void Process(List<IDownloadableThumbnail> list, bool bWebService)
        {

            // The primary URL is tried first. The secondary URL is used only when the primary
            // batch returns nothing, so the same relative paths are requested again from the
            // second server.
            string server = ContentBroswer.Core.ESDConnectionManager.pWebserviceURL;
            if (bWebService)
            {
                bool success = this.WebServiceProcess(list, server);
                if (!success)
                {
                    server = ContentBroswer.Core.ESDConnectionManager.sWebserviceURL;
                    success = this.WebServiceProcess(list, server);
                }

                // One increment is counted per failed batch, not per thumbnail, and only after
                // both servers have failed.
                if ( !success )
                    this.IncreaseTotalFailedCount();
                else 
                    Interlocked.Exchange(ref TotalFailedCount, 0);
            }
            else
            {
                this.HtmlProcess(list);
            }
        }

        /// <summary>
        /// Returns false only when there were missing thumbnails and the server gave back a null or
        /// empty array. A response that covers just some of the requested paths still counts as
        /// success.
        /// </summary>
        bool WebServiceProcess(List<IDownloadableThumbnail> list, string server)
        {
            bool success = true;
            List<String> rpaths = new List<string>();

            foreach (IDownloadableThumbnail t in list)
            {

                if (File.Exists(t.CachedThumbnailPath))
                    continue;

                // The server is asked for the item's relative path plus ".thumb". FindMatch
                // compares replies against that same suffixed form.
                string rpath = ((ILaxAexContent)t).RelativePath + THUMBNAIL_EXT;
                rpaths.Add(rpath);
            }

            // When every item is already cached, no call is made and the method reports success.
            if (rpaths.Count > 0)
            {
                using (ESDWebService.ESDWebService symbol = new ESDWebService.ESDWebService())
                {
                    symbol.Url = server;

                    ESDWebService.ThumbnailRespond[] thumbnails = null;
                    try
                    {
                        thumbnails = symbol.DownloadImageDataMAC2(0,ConfigReader.ProductLine, rpaths.ToArray());
                    }
                    catch (Exception e)
                    {
                        // A thrown call is reported and leaves thumbnails null, so it falls
                        // through to the failure branch just like an empty reply.
                        CSReportError.ReportError(e.Message);
                    }

                    if (thumbnails != null && thumbnails.Length > 0)
                    {
                        foreach (ESDWebService.ThumbnailRespond thumbnail in thumbnails)
                        {
                            byte[] data = thumbnail.Data;
                            // Entries without data, or with paths that match no item, are skipped
                            // without changing success.
                            if (data == null)
                                continue;

                            IDownloadableThumbnail t = FindMatch(list, thumbnail.Path);
                            if (t == null)
                                continue;

                            // The item is signalled before the bytes are written to its cache
                            // file.
                            t.SignalThumbnailReady(data);
                            File.WriteAllBytes(t.CachedThumbnailPath, data);
                        }
                    }
                    else
                    {
                        success = false;
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Searches the list in order for the first item whose relative path plus ".thumb" equals
        /// the server path, ignoring case. Returns null when none matches. The foreach casts each
        /// element to ILaxAexContent, which throws if an element does not implement it.
        /// </summary>
        IDownloadableThumbnail FindMatch(List<IDownloadableThumbnail> list, string serverPath)
        {
            ILaxAexContent c = null;

            foreach (ILaxAexContent t in list)
            {
                string rpath =  t.RelativePath;
                if ( string.Compare( rpath + THUMBNAIL_EXT, serverPath, true ) == 0 )
                {
                    c = t;
                    break;
                }
            }

            return c as IDownloadableThumbnail;
        }

        /// <summary>
        /// Marks every item as downloading first, then clears the flag on each item as it is
        /// handled. An item is satisfied from its cache file, from its local file through the base
        /// processor, or by a web download, in that order.
        /// </summary>
        private void HtmlProcess( List<IDownloadableThumbnail> list )
        {
            foreach( IDownloadableThumbnail t in list )
            {
                t.IsDownloading = true;
            }
	       
            foreach (IDownloadableThumbnail t in list)
            {
                if (File.Exists(t.CachedThumbnailPath))
                {
                    t.IsDownloading = false;
                    continue;
                }

                // A local file at the content path is enough; it is passed alone to the base
                // processor, and no download happens.
                if (File.Exists(((ILaxAexContent)t).LaxAexPath))
                {
                    base.Process(new List<IDownloadableThumbnail>(new IDownloadableThumbnail[] { t }));
                    t.IsDownloading = false;
                    continue;
                }

                string baseURL = "http://thumbnails.example/contents/";
                string path = ((ILaxAexContent)t).RelativePath;

                // Replace changes every ".lyt" in the path, not only the ending. For example,
                // "cards\party.lyt" becomes "cards/party.jpg", and any "&" becomes "and", before
                // the result is appended to the base URL.
                if (path.EndsWith(".lyt"))
                {
                    path =  path.Replace(".lyt", ".jpg");
                }
                path = path.Replace('\\', '/');
                path = path.Replace("&", "and");
                string remoteURL = baseURL + path;

                byte[] data = null;
                try
                {
                    using ( WebClient webClient = new WebClient() )
                    {
                        data = webClient.DownloadData(remoteURL);
                        if (data == null)
                            throw new Exception("Data is null");
                    }
                }
                catch
                {
                    // A failed download raises both the item's own count and the shared total. The
                    // finally block clears IsDownloading either way.
                    t.FailedCount++;
                    this.IncreaseTotalFailedCount();
                }
                finally
                {
                    t.IsDownloading = false;
                }

                // On success the item's count goes back to 0. A failed cache write is only
                // reported, and the item is still signalled with the downloaded bytes.
                if (data != null)
                {
                    t.FailedCount = 0;
                    try
                    {
                        File.WriteAllBytes(t.CachedThumbnailPath, data);
                    }
                    catch (Exception e)
                    {
                        CSReportError.ReportError("Exception occurred during saving cached thumbnail: " + e.Message);
                    }
                    t.SignalThumbnailReady(data);
                }
            }
        }

        void IncreaseTotalFailedCount()
        {
            int currentMaxConcurrentDownloadProcessor = 0;
            // The shared total is raised atomically, and the returned value is the count after
            // this failure.
            long lFailedCount = Interlocked.Increment(ref TotalFailedCount);
            if (lFailedCount > 10 && lFailedCount <= 20 && currentMaxConcurrentDownloadProcessor > YellowTraffic_MaxConcurrentDownloadProcessor)
            {
                currentMaxConcurrentDownloadProcessor = YellowTraffic_MaxConcurrentDownloadProcessor;
            }
            else if (lFailedCount > 20 && lFailedCount <= 30 && currentMaxConcurrentDownloadProcessor > OrangeTraffic_MaxConcurrentDownloadProcessor)
            {
                currentMaxConcurrentDownloadProcessor = OrangeTraffic_MaxConcurrentDownloadProcessor;
            }
            else if (lFailedCount > 30 && currentMaxConcurrentDownloadProcessor > RedTraffic_MaxConcurrentDownloadProcessor)
            {
                currentMaxConcurrentDownloadProcessor = RedTraffic_MaxConcurrentDownloadProcessor;
            }

        }
    }

}
