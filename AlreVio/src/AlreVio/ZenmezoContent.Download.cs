using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Telranix.PrintArtist.InterOp;

namespace AlreVio
{
    public partial class ZenmezoContent
    {
        private const string GraphicsFolder = @"Graphics\";

        /// <summary>
        /// The download ContentDownloadAdapter runs on its worker thread. The item itself is the
        /// first step; for a layout the service then names the graphics it uses, and each one not
        /// yet on disk is one more step. Before each step the adapter's begin event is awaited and
        /// after it FinishCount rises and the finish event is set, so the adapter can show progress
        /// and stop waiting when Count equals FinishCount. Returns whether the item is ready.
        /// </summary>
        public bool Download(ContentDownloadAdapter adapter)
        {
            try
            {
                adapter.WaitBeginEvent();

                bool ready = Download();
                List<string> graphics = new List<string>();
                if (ready && ContentType != ZenmezoContentType.Graphic)
                {
                    List<int> sizes = new List<int>();
                    GetMissingGraphics(graphics, sizes);
                    if (graphics.Count > 0)
                    {
                        // Count and the sizes are set before the first step finishes, so the
                        // adapter never sees Count equal FinishCount too early. The adapter needs
                        // one size a graphic and a non-zero total: without sizes each graphic
                        // weighs the same.
                        adapter.DownloadSizeList = sizes.Sum() > 0 ? sizes : sizes.Select(size => 1).ToList();
                        adapter.Count = 1 + graphics.Count;
                    }
                }
                FinishStep(adapter);

                foreach (string graphic in graphics)
                {
                    adapter.WaitBeginEvent();
                    FetchFile(graphic, GetGraphicCachePath(graphic));
                    FinishStep(adapter);
                }
            }
            catch (ObjectDisposedException)
            {
                // The user stopped waiting and the adapter closed its events; what was fetched
                // so far stays in the cache.
            }

            return IsReady;
        }

        private static void FinishStep(ContentDownloadAdapter adapter)
        {
            adapter.FinishCount++;
            adapter.SetFinishEvent();
        }

        /// <summary>
        /// The graphics the service lists for this layout that are not in the graphics cache yet,
        /// with their sizes. A service that can't be asked leaves the lists empty.
        /// </summary>
        private void GetMissingGraphics(List<string> graphics, List<int> sizes)
        {
            foreach (string server in ESDServers)
            {
                try
                {
                    using (AlreVio.ESDWebService.ESDWebService service = new AlreVio.ESDWebService.ESDWebService())
                    {
                        if (!string.IsNullOrEmpty(server))
                            service.Url = server;

                        string[] fileName;
                        int[] fileSize;
                        if (!service.CheckLayoutGraphic(0, ConfigReader.ProductLine, RelativePath, out fileName, out fileSize) || fileName == null)
                            return;

                        for (int i = 0; i < fileName.Length; ++i)
                        {
                            if (!File.Exists(GetGraphicCachePath(fileName[i])))
                            {
                                graphics.Add(fileName[i]);
                                sizes.Add(fileSize != null && i < fileSize.Length ? fileSize[i] : 0);
                            }
                        }
                        return;
                    }
                }
                catch (Exception)
                {
                    // The next service is asked.
                }
            }
        }

        /// <summary>
        /// A graphic of the service ("Graphics\Animals\Cat.jpg") is kept in the shared graphics
        /// folder under the same path ("...\Graphics\Animals\Cat.jpg").
        /// </summary>
        private static string GetGraphicCachePath(string serverPath)
        {
            string path = serverPath;
            if (path.StartsWith(GraphicsFolder, StringComparison.OrdinalIgnoreCase))
                path = path.Substring(GraphicsFolder.Length);
            return Path.Combine(ConfigReader.GetAppDataGraphicFolder(), path);
        }

        private static IEnumerable<string> ESDServers
        {
            get
            {
                return new string[] { ContentBroswer.Core.ESDConnectionManager.pWebserviceURL, ContentBroswer.Core.ESDConnectionManager.sWebserviceURL };
            }
        }

        /// <summary>
        /// Writes the service's file for serverPath to localPath; the primary service is asked
        /// first, the secondary when it fails or has nothing.
        /// </summary>
        private static bool FetchFile(string serverPath, string localPath)
        {
            foreach (string server in ESDServers)
            {
                try
                {
                    using (AlreVio.ESDWebService.ESDWebService service = new AlreVio.ESDWebService.ESDWebService())
                    {
                        if (!string.IsNullOrEmpty(server))
                            service.Url = server;

                        byte[] data = service.DownloadContentFile(0, ConfigReader.ProductLine, serverPath, null);
                        if (data != null)
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(localPath));
                            File.WriteAllBytes(localPath, data);
                            return true;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return false;
        }
    }
}
