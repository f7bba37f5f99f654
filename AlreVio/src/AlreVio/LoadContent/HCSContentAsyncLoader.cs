using System.Threading;
using ContentManagement.Interface;
using ContentManagement;
using Telranix.PrintArtist.InterOp;
using System.IO;
using System.Security.Cryptography;
namespace AlreVio.LoadContent
{
    /// <summary>
    /// class to load layout/blank/graphics/quote content
    /// and put the output toward content root base
    /// </summary>
    public class HCSContentAsyncLoader
    {

        /// <summary>
        /// Set to 1 when any loader hands a null category to SetContentRootStorage; nothing here
        /// resets it to 0.
        /// </summary>
        static int _loadError;
        public static int LoadError
        {
            get
            {
                return _loadError;
            }
        }

        public class Utility
        {

            /// <summary>
            /// Returns null when the file does not exist, otherwise the 20-byte SHA-1 digest of its
            /// contents.
            /// </summary>
            public static byte[] GetFileHash(string fileName)
            {
                byte[] retval = null;
                if (File.Exists(fileName))
                {
                    using (HashAlgorithm sha1Managed = new SHA1Managed())
                    {
                        using (Stream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                        {
                            retval = sha1Managed.ComputeHash(fs);
                        }
                    }
                }
                return retval;
            }

            /// <summary>
            /// Get Full path of the config file
            /// </summary>
            /// <param name="dbpath"> path of the database file</param>
            /// <returns></returns>
            public static string GetUpdatePath(string dbpath)
            {
                // Only the file name of dbpath is kept. For example, "C:\data\Layouts.db" becomes
                // "<Updates folder>\Layouts.db", and GetConfigPath adds ".config" to that.
                return GetUpdateFolderPath() + @"\" + GetDbName(dbpath);
            }

            public static string GetUpdateFolderPath()
            {
                return ConfigReader.GetContentTreeSubFolder("Updates");
            }

            /// <summary>
            /// Get Name of the database
            /// </summary>
            /// <param name="dbpath">Full path of the database</param>
            /// <returns></returns>
            public static string GetDbName(string dbpath)
            {
                return Path.GetFileName(dbpath);
            }

            /// <summary>
            /// get Config Applied path
            /// </summary>
            /// <param name="dbpath"></param>
            /// <returns></returns>
            public static string GetConfigPath(string dbpath)
            {
                return GetUpdatePath(dbpath) + ".config";
            }
        }

        // loading event:
        static ManualResetEvent _layoutReadyEvent;
        /// <summary>
        /// Created unsignalled on first use. As a manual-reset event it stays set once the layout
        /// root is ready, so later waiters return at once.
        /// </summary>
        public static ManualResetEvent LayoutReadyEvent
        {
            get
            {
                if (_layoutReadyEvent == null)
                {
                    _layoutReadyEvent = new ManualResetEvent(false);
                }
                return _layoutReadyEvent;
            }
        }

        /// <summary>
        /// Returns false without starting a thread when userDbPath matches none of the four known
        /// databases. The thread is a background thread, so it does not keep the process alive at
        /// exit.
        /// </summary>
        public static bool Load(string userDbPath)
        {
            ContentLoadProcessor cp = CreateContentLoadProcessor(userDbPath);
            if (cp != null)
            {
                Thread t = new Thread(new ThreadStart(cp.Execute));
                t.IsBackground = true;
                t.Start();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Create the content factory that that is suitable to userDbPath
        /// </summary>
        /// <param name="userDbPath"></param>
        /// <returns></returns>
        public static IContentFactory CreateContentFactory(string userDbPath)
        {
            // The match is an exact string comparison, so any path other than the quote database
            // gets the downloadable factory.
            if (string.Compare(userDbPath, DbPathManager.QuoteDatabasePath) == 0)
            {
                return new QuoteContentFactory();
            }
            else
            {
                return new DownloadableContentFactory();
            }
        }

        /// <summary>
        /// Create a content processor that checkup with cloud and download the
        /// new file if it need.
        /// </summary>
        /// <param name="userDbPath"></param>
        private static IUpdateContentProcessor CreateUpdateContentProcessor(string userDbPath)
        {
            // Only the ESD build fetches from the cloud, and only for layouts and graphics; every
            // other case updates from local files.
            if (Shell.ESDVersion)
            {
                if (string.Compare(userDbPath, DbPathManager.LayoutDatabasePath) == 0 ||
                    string.Compare(userDbPath, DbPathManager.GraphicDatabasePath) == 0)
                {
                    return new UpdateFromCloudProcessor();
                }
                else
                {
                    return new UpdateFromLocalProcessor();
                }
            }
            else
            {
                return new UpdateFromLocalProcessor();
            }
        }

        private static ContentLoadProcessor CreateContentLoadProcessor(string userDbPath)
        {
            IUpdateContentProcessor uProcessor = CreateUpdateContentProcessor(userDbPath);
            IContentFactory factory = CreateContentFactory(userDbPath);

            if (uProcessor == null || factory == null)
            {
                return null;
            }

            // Layouts and blank layouts are read from a locale subfolder; graphics and quotes are
            // not.
            if (string.Compare(userDbPath, DbPathManager.LayoutDatabasePath) == 0)
            {
                // for layout
                return new LayoutContentLoadProcessor(userDbPath, @"Layouts\" + ConfigReader.LocaleString + @"\", uProcessor, factory);
            }
            else if (string.Compare(userDbPath, DbPathManager.GraphicDatabasePath) == 0)
            {
                // for graphics
                return new NativeContentLoadProcessor(userDbPath, @"Graphics\", uProcessor, factory);
            }
            else if (string.Compare(userDbPath, DbPathManager.BlankLayoutDatabasePath) == 0)
            {
                // for blank
                return new NativeContentLoadProcessor(userDbPath, @"Layouts - Blanks\" + ConfigReader.LocaleString + @"\", uProcessor, factory);
            }
            else if (string.Compare(userDbPath, DbPathManager.QuoteDatabasePath) == 0)
            {
                // for quote
                return new NativeContentLoadProcessor(userDbPath, @"Quotes\", uProcessor, factory);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Set the root storage base to the thread. This method should call at the thread main method with finally block
        /// </summary>
        /// <param name="dbPath">Path of the database.
        ///                    This path is used to identify where the content loaded (and which root is recomended ).</param>
        /// <param name="cat"></param>
        public static void SetContentRootStorage(string dbPath, IStorageCategory cat)
        {
            // loading error
            if (cat == null)
            {
                // A null category only records the error. For the layout database this means
                // LayoutReadyEvent is never set by this call.
                Interlocked.Exchange(ref _loadError, 1);
                return;
            }

            // for layout
            if (string.Compare(DbPathManager.LayoutDatabasePath, dbPath) == 0 &&
                ContentRoot.LayoutRoot == null)
            {
                ContentRoot.LayoutRoot = cat;

                //[1] CRITICAL!! this line must appear at above line that notifies the layout is ready.
                ContentRoot.InitTrialContentList();

                // Also runs before the event is set, so anyone woken by the event sees the lock
                // pack content.
                ContentRoot.InitLockPackContent();

                // Signalled last, after LayoutRoot and both content lists are in place.
                LayoutReadyEvent.Set();
            }

            //for blank layout
            if (string.Compare(DbPathManager.BlankLayoutDatabasePath, dbPath) == 0 &&
                ContentRoot.BlankRoot == null)
            {
                ContentRoot.BlankRoot = cat;
            }

            // for graphics
            if (string.Compare(DbPathManager.GraphicDatabasePath, dbPath) == 0 &&
                ContentRoot.GraphicRoot == null)
            {
                ContentRoot.GraphicRoot = cat;
            }

            // for quote
            if (string.Compare(DbPathManager.QuoteDatabasePath, dbPath) == 0 &&
                ContentRoot.QuoteRoot == null)
            {
                ContentRoot.QuoteRoot = cat;
            }
        }




    }
}
