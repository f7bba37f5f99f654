/*
 * Loads the four content catalogues on background threads and keeps their update files current
 * between runs. Load picks a processor for a database path. Its Execute fetches a missing update
 * file into the shared Updates folder, then unpacks it (or, for layouts, merges downloaded packs
 * and carries favourites across), loads the database, publishes the root through
 * SetContentRootStorage, and finally fetches newer updates for the next start. Update files come
 * either from the local install tree or from a web service. Most are flagged as pending by a
 * one-byte ".config" marker beside them: 1 after a fetch, 0 once unpacked or merged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.Web.Services.Protocols;
using ContentManagement;
using ContentManagement.BuildDatabase;
using ContentManagement.Client;
using ContentManagement.DataModel;
using ContentManagement.Interface;

using Microsoft.Win32;

namespace AlreVio
{
    /// <summary>
    /// Strategy for bringing one update file up to date; the local and cloud implementations are
    /// chosen per database by CreateUpdateContentProcessor.
    /// </summary>
    internal interface IUpdateContentProcessor
    {
        /// <summary>
        /// userfilepath is the destination, normally inside the Updates folder; sourcefilepath is
        /// relative to the install root or the web service's content tree; markconfig writes the
        /// "fresh" marker after a fetch; a non-zero productID selects a product-specific file.
        /// </summary>
        bool Update(string userfilepath, string sourcefilepath, bool markconfig, int productID);
    }

    /// <summary>
    /// Copies an update file from the installed content tree when the copy in the Updates folder is
    /// missing or differs from it.
    /// </summary>
    internal class UpdateFromLocalProcessor : IUpdateContentProcessor
    {
        public bool Update(string userfilepath, string sourcefilepath, bool markconfig, int productID)
        {
            try
            {
                // The root value is concatenated directly, so it must end with a separator for
                // sourcefilepath to land beneath it.
                string localrootpath = Telranix.PrintArtist.InterOp.ConfigReader.GetConfigValue(Telranix.PrintArtist.InterOp.ConfigReader.RootKey) as string;
                string srcfilepath = localrootpath + sourcefilepath;
                // GetFileHash returns null for a missing file, so the two null checks below tell
                // "absent" apart from "different".
                byte[] srchash = ZENMEZOContentAsyncLoader.Utility.GetFileHash(srcfilepath);
                byte[] userhash = ZENMEZOContentAsyncLoader.Utility.GetFileHash(userfilepath);
                bool update = false;
                // Three cases follow: source present and destination absent copies; both present
                // with different SHA-1 copies; a missing source leaves the destination as it is.
                if (userhash == null && srchash != null)
                {
                    update = true;
                }
                else if (srchash != null && userhash != null && !srchash.SequenceEqual(userhash))
                {
                    update = true;
                }

                if (update)
                {
                    // File.Delete does nothing when the file is absent, and File.Copy without
                    // overwrite needs the target gone first.
                    System.IO.File.Delete(userfilepath);
                    System.IO.File.Copy(srcfilepath, userfilepath);
                    if (markconfig)
                    {
                        // userfilepath already lies in the Updates folder here, so this is the
                        // same path GetConfigPath builds; byte 1 makes IsConfigFresh report the
                        // file as pending.
                        string configfilepath = userfilepath + ".config";
                        System.IO.File.WriteAllBytes(configfilepath, new byte[] { 1 });
                    }
                }
            }
            catch (System.Exception)
            {
                // Any IO failure only reports false; a run where nothing needed copying still
                // returns true.
                return false;
            }
            return true;
        }


    }

    /// <summary>
    /// Downloads an update file from the content web service, trying the primary URL and then the
    /// secondary one.
    /// </summary>
    internal class UpdateFromCloudProcessor : IUpdateContentProcessor
    {
        /// <summary>
        /// Read on each access and sent with every download request.
        /// </summary>
        private string ProductLine
        {
            get
            {
                return Telranix.PrintArtist.InterOp.ConfigReader.GetConfigValueString(Telranix.PrintArtist.InterOp.ConfigReader.DeveloperSubKey,
                    Telranix.PrintArtist.InterOp.ConfigReader.ProductLineKey);
            }
        }
        /// <summary>
        /// Returns true when the destination ends up holding a file: either one was downloaded, or
        /// the service returned nothing while a local copy already existed.
        /// </summary>
        private bool Update(string userfilepath, string sourcefilepath, bool markconfig, string weburl, int productID)
        {
            bool needcopytolocal = true;
            try
            {
                // The hash of the copy already held (null when none) goes to the service, which
                // returns null when it has nothing to send.
                byte[] srchash = ZENMEZOContentAsyncLoader.Utility.GetFileHash(userfilepath);

                // An empty weburl keeps the service proxy's default Url.
                AlreVio.ESDWebService.ESDWebService webservice = new AlreVio.ESDWebService.ESDWebService();
                if (!string.IsNullOrEmpty(weburl))
                {
                    webservice.Url = weburl;
                }

                string downloadfilename = ZENMEZOContentAsyncLoader.Utility.GetDbName(userfilepath);

                // Example: productID 3, destination "…\Lib.db", source "A\Lib.db" gives the
                // request path "A\Lib_3.db"; the local file keeps its plain name.
                if (productID != 0)
                {
                    string ext = System.IO.Path.GetExtension(downloadfilename);
                    downloadfilename = System.IO.Path.GetFileNameWithoutExtension(downloadfilename) + "_" + productID.ToString() + ext;
                    sourcefilepath = System.IO.Path.GetDirectoryName(sourcefilepath) + "\\" + downloadfilename;
                }

                byte[] downloadfile = webservice.DownloadContentFile(0, ProductLine, sourcefilepath, srchash);
                
                if (downloadfile != null)
                {
                    // The download overwrites the local file in place, so there is no
                    // delete-then-copy step like the local processor needs.
                    System.IO.File.WriteAllBytes(userfilepath, downloadfile);
                    if (markconfig)
                    {
                        string configfilepath = userfilepath + ".config";
                        System.IO.File.WriteAllBytes(configfilepath, new byte[] { 1 });
                    }

                    needcopytolocal = true;
                }
                else
                {
                    // Nothing was downloaded: this counts as success only when an earlier copy is
                    // present.
                    needcopytolocal = (null != srchash);
                }
            }
            catch (System.Exception)
            {
                // Any failure, including a web-service fault, makes the caller try the next URL.
                needcopytolocal = false;
            }

            return needcopytolocal;
        }

        public bool Update(string userfilepath, string relativepath, bool markconfig, int productID)
        {
            // The || short-circuits, so the secondary URL is contacted only when the primary
            // attempt returns false.
            return (Update(userfilepath, relativepath, markconfig, ContentBroswer.Core.ESDConnectionManager.pWebserviceURL, productID) ||
                Update(userfilepath, relativepath, markconfig, ContentBroswer.Core.ESDConnectionManager.sWebserviceURL, productID));
        }

    }

    /// <summary>
    /// Template for loading one catalogue: subclasses supply the fetch, unpack or merge, and
    /// refresh steps, and Execute runs them in order on a background thread.
    /// </summary>
    internal abstract class ContentLoadProcessor
    {
        /// <summary>
        /// Fetches an update file that is not yet present; returns whether any database or update
        /// file exists to load from.
        /// </summary>
        protected abstract bool PreLoad();
        /// <summary>
        /// Returns the loaded root category, or null when there is nothing to load.
        /// </summary>
        protected abstract IStorageCategory MergeAndLoad();
        /// <summary>
        /// Fetches newer updates; they are applied only by the next MergeAndLoad.
        /// </summary>
        protected abstract void PostLoad();

        /// <summary>
        /// Full path of the working database; its file name alone also names the update file in the
        /// Updates folder.
        /// </summary>
        protected string UserDbPath { get; set; }
        /// <summary>
        /// Relative source folder ending in a backslash, so a file name can be appended directly.
        /// </summary>
        protected string RelativePath { get; set; }
        protected IUpdateContentProcessor UpdateProcessor { get; set; }
        protected IContentFactory Factory { get; set; }

        /// <summary>
        /// Order matters: fetch missing updates, then unpack or merge and load, publish, and only
        /// then refresh for the next run. Exceptions are swallowed so the background thread never
        /// takes the process down. If loading throws before publishing, LoadError is set.
        /// </summary>
        public void Execute()
        {
            // Tracks whether the root was handed over, so a failure in PostLoad does not also set
            // the load error.
            bool published = false;
            try
            {
                // The PreLoad result is not consulted; MergeAndLoad checks for files again itself.
                PreLoad();
                IStorageCategory category = MergeAndLoad();
                // A null category also reaches SetContentRootStorage, which turns it into a load
                // error.
                ZENMEZOContentAsyncLoader.SetContentRootStorage(UserDbPath, category);
                published = true;
                PostLoad();
            }
            catch (System.Exception)
            {
                if (!published)
                {
                    ZENMEZOContentAsyncLoader.SetContentRootStorage(UserDbPath, null);
                }
            }
        }

        /// <summary>
        /// Fetches the updates now, as PostLoad does after a load; they are unpacked or merged at
        /// the next start. Failures are swallowed like in Execute.
        /// </summary>
        public void Refresh()
        {
            try
            {
                PostLoad();
            }
            catch (System.Exception)
            {
            }
        }

        public ContentLoadProcessor(string userdbpath, string relativepath, IUpdateContentProcessor updateprocessor, IContentFactory factory)
        {
            UserDbPath = userdbpath;
            RelativePath = relativepath;
            UpdateProcessor = updateprocessor;
            Factory = factory;
        }

        /// <summary>
        /// An update counts as fresh only when the update file exists and its marker's first byte
        /// is non-zero; a missing file or marker counts as not fresh.
        /// </summary>
        protected bool IsConfigFresh(string dbpath)
        {
            bool configfresh = false;

            // GetUpdatePath keeps only the file name, so a path already inside the Updates folder
            // maps back to itself; that lets NeedMergePacks pass pack paths here.
            string syncpath = ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(dbpath);
            if (!File.Exists(syncpath))
            {
                configfresh = false;
            }
            else
            {
                string configpath = ZENMEZOContentAsyncLoader.Utility.GetConfigPath(dbpath);
                if (File.Exists(configpath))
                {
                    using (BinaryReader reader = new BinaryReader(File.Open(configpath, FileMode.Open, FileAccess.Read)))
                    {
                        // ReadBoolean reads one byte; a zero-length marker makes it throw
                        // EndOfStreamException, which reaches the caller.
                        configfresh = reader.ReadBoolean();
                    }
                }
                else
                {
                    configfresh = false;
                }
            }

            return configfresh;
        }
    }

    /// <summary>
    /// Layout catalogue: besides the main database it merges downloaded card packs
    /// ("Layout_&lt;card&gt;.cti") into it and keeps the user's favourites across a rebuild.
    /// </summary>
    internal class LayoutContentLoadProcessor : ContentLoadProcessor
    {
        public LayoutContentLoadProcessor(string userdbpath, string relativepath, IUpdateContentProcessor updateprocessor, IContentFactory factory)
            : base(userdbpath, relativepath, updateprocessor, factory)
        {
        }

        /// <summary>
        /// Runs on every start before loading, so at least a first copy of the main database and of
        /// each installed pack is present.
        /// </summary>
        protected override bool PreLoad()
        {
            if (!File.Exists(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(UserDbPath)))
            {
                // Fetched with the configured product ID and marked fresh, so MergeAndLoad unpacks
                // it on this same run.
                UpdateProcessor.Update(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(UserDbPath), RelativePath + Path.GetFileName(UserDbPath),
                    true, Telranix.PrintArtist.InterOp.ConfigReader.ProductID);
            }

            if (PackRecordSet.HasInstalled)
            {
                foreach (string card in PackRecordSet.InstalledPackList)
                {
                    // Pack files are named "Layout_<card>.cti" in the Updates folder, and those
                    // names match the patterns used by MergePacks and NeedMergePacks.
                    string fn = "Layout_" + card + ".cti";
                    if (!File.Exists(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(fn)))
                    {
                        UpdateProcessor.Update(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(fn), RelativePath +
                            Telranix.PrintArtist.InterOp.ConfigReader.CardPackRelativePath + card + ".cti", true, 0);
                    }
                }
            }

            return File.Exists(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(UserDbPath)) || File.Exists(UserDbPath);
        }

        /// <summary>
        /// Rebuilds the working database from fresh updates when there are any, preserving
        /// favourites, and then loads it.
        /// </summary>
        protected override IStorageCategory MergeAndLoad()
        {
            IStorageCategory category = null;

            // A rebuild over an existing database needs its favourites kept, so the old file is
            // moved aside rather than overwritten.
            bool reloadreqd = NeedMergeFav();
            // The old database is parked at "<db>.temp"; any leftover from an earlier run is
            // deleted first, because File.Move fails when the target exists.
            string temp = UserDbPath + ".temp";
            if (reloadreqd)
            {
                File.Delete(temp);
                File.Move(UserDbPath, temp);
            }

            bool loadsuccess = false;
            // Fresh packs take priority: the merge also includes the main update file, so a fresh
            // main file alone is handled by the next branch.
            if (NeedMergePacks())
            {
                loadsuccess = MergePacks(UserDbPath);
            }
            else if (IsConfigFresh(UserDbPath))
            {
                // The update file is zlib-compressed. The marker is then set to 0 so the same
                // update is not unpacked again on the next start.
                loadsuccess = zlib.ZlibHelper.UnCompressFile(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(UserDbPath), UserDbPath);
                string configfilepath = ZENMEZOContentAsyncLoader.Utility.GetConfigPath(UserDbPath);
                File.WriteAllBytes(configfilepath, new byte[] { 0 });
            }

            if (reloadreqd)
            {
                if (!loadsuccess)
                {
                    // The new build failed, so the previous database goes back in place unchanged.
                    File.Delete(UserDbPath);
                    File.Move(temp, UserDbPath);
                }
                else
                {
                    // Favourites from the old database are copied into the newly built one, and
                    // the merged result is written back to UserDbPath.
                    category = ContentDbLoader.Load(UserDbPath, Factory);
                    IStorageCategory tempfavorite = ContentDbLoader.Load(temp, Factory);
                    DatabaseUtility.MergeFavorite(tempfavorite as StorageCategory, category as StorageCategory, UserDbPath);
                }

                File.Delete(temp);
            }

            // First run: with no working database yet, the downloaded file is unpacked even though
            // it is no longer marked fresh.
            if (File.Exists(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(UserDbPath)) && !File.Exists(UserDbPath))
            {
                zlib.ZlibHelper.UnCompressFile(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(UserDbPath), UserDbPath);
            }

            // When favourites were merged the category is already loaded; otherwise it is loaded
            // from whatever database now exists.
            if (category == null && File.Exists(UserDbPath))
            {
                category = ContentDbLoader.Load(UserDbPath, Factory);
            }

            return category;
        }


        /// <summary>
        /// Refreshes the main database every time; card packs are fetched only in full versions and
        /// only once the waiting period after the stored upgrade date has passed.
        /// </summary>
        protected override void PostLoad()
        {
            UpdateProcessor.Update(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(UserDbPath), RelativePath + Path.GetFileName(UserDbPath),
                    true, Telranix.PrintArtist.InterOp.ConfigReader.ProductID);

            if (SNResolverV3.Instance.IsTrialVersion)
            {
                return;
            }

            // Empty when the registry key or value is missing. The date is then stored as now, and
            // since now plus the gap lies ahead, the first run returns without fetching packs.
            string upgradedate = GetUpgradeDate();
            DateTime upgradeTime;
            if (string.IsNullOrEmpty(upgradedate))
            {
                PersistUpgradeDate(DateTime.Now);
                upgradeTime = DateTime.Now;
            }
            else
            {
                upgradeTime = DateTime.ParseExact(upgradedate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
            }

            object pendingValue = Telranix.PrintArtist.InterOp.ConfigReader.GetConfigValue("Developer", "PendingPackUpdate");
            // Gap in days, read from the Developer "PendingPackUpdate" value and 15 when absent.
            // Example: a stored date ten days back with gap 15 lies five days ahead, so this
            // returns.
            int upgradegap = pendingValue == null ? 15 : (int)pendingValue;
            // The stored date is written only when none exists, so once the gap has passed, every
            // later run goes on to fetch packs.
            if (upgradeTime.AddDays(upgradegap) > DateTime.Now)
            {
                return;
            }


            // pack.lst is fetched unmarked; it is a plain list, one card name per line.
            UpdateProcessor.Update(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath("pack.lst"), RelativePath +
                 Telranix.PrintArtist.InterOp.ConfigReader.CardPackRelativePath + "pack.lst", false, 0);

            // When the list is present, even from an earlier run, it takes precedence over the
            // installed pack list.
            if (File.Exists(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath("pack.lst")))
            {
                string[] lines = File.ReadAllLines(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath("pack.lst"));
                if (lines != null && lines.Length != 0)
                {
                    foreach (string card in lines)
                    {
                        string fn = "Layout_" + card + ".cti";
                        UpdateProcessor.Update(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(fn), RelativePath +
                            Telranix.PrintArtist.InterOp.ConfigReader.CardPackRelativePath + card + ".cti", true, 0);
                    }
                }
            }
            else if (PackRecordSet.HasInstalled)
            {
                foreach (string card in PackRecordSet.InstalledPackList)
                {
                    string fn = "Layout_" + card + ".cti";
                    UpdateProcessor.Update(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(fn), RelativePath +
                        Telranix.PrintArtist.InterOp.ConfigReader.CardPackRelativePath + card + ".cti", true, 0);
                }
            }
        }

        /// <summary>
        /// Merges every downloaded layout pack with the main update file into a new database at
        /// destpath, then clears the markers so the merge does not repeat.
        /// </summary>
        private bool MergePacks(string destpath)
        {
            try
            {
                // Picks up all downloaded packs, not only the fresh ones, so a rebuild always
                // contains every pack present.
                string[] packpaths = Directory.GetFiles(ZENMEZOContentAsyncLoader.Utility.GetUpdateFolderPath(), "*Layout_*.cti");
                List<string> packlist = packpaths.ToList<string>();
                using (MergeLayoutCategory merger = new MergeLayoutCategory(packlist, ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(UserDbPath), Factory))
                {
                    // A failed merge or an empty main category returns false before the markers
                    // are cleared, so the next start tries the merge again.
                    if (merger.Execute() && merger.MainCategory != null)
                    {
                       BuildLayoutDbFromCategory builder = new BuildLayoutDbFromCategory(destpath);
                       builder.Build(merger.MainCategory, merger.MainKeywordList);
                    }
                    else
                    {
                        return false;
                    }
                }

                // Clears every layout marker, which covers the packs and also the main update
                // file's marker when its name contains "Layout".
                string[] configs = Directory.GetFiles(ZENMEZOContentAsyncLoader.Utility.GetUpdateFolderPath(), "*Layout*.config");
                foreach (string config in configs)
                {
                    File.WriteAllBytes(config, new byte[] { 0 });
                }
            }
            catch (System.Exception)
            {
                // Removes a partly built database so that MergeAndLoad restores the parked copy in
                // its place.
                File.Delete(destpath);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A favourites merge is needed only when a working database exists and something fresh is
        /// about to replace it.
        /// </summary>
        private bool NeedMergeFav()
        {
            return File.Exists(UserDbPath) && (IsConfigFresh(UserDbPath) || NeedMergePacks());
        }

        /// <summary>
        /// Returns true when at least one pack marker exists and some layout update file is still
        /// marked fresh.
        /// </summary>
        private bool NeedMergePacks()
        {
            string[] configpaths = Directory.GetFiles(ZENMEZOContentAsyncLoader.Utility.GetUpdateFolderPath(), "*Layout_*.config");
            if (configpaths == null || configpaths.Length == 0)
            {
                return false;
            }

            // This pattern is wider than the marker pattern above, so the main layout update file
            // can also be matched here.
            string[] packpaths = Directory.GetFiles(ZENMEZOContentAsyncLoader.Utility.GetUpdateFolderPath(), "*Layout*.cti");
            foreach (string packpath in packpaths)
            {
                if (IsConfigFresh(packpath))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns string.Empty when the key is absent, and null when the value is missing or is
        /// not a string.
        /// </summary>
        private static string GetUpgradeDate()
        {
            string uppath = Telranix.PrintArtist.InterOp.ConfigReader.ConfigRoot;
            string upgradedate = string.Empty;
            RegistryKey subkey = Registry.CurrentUser.OpenSubKey(uppath, false);
            if (subkey != null)
            {
                // Stored as "yyyyMMdd", the same format PostLoad parses with the invariant
                // culture.
                upgradedate = subkey.GetValue("UpgradeDate") as string;
                subkey.Close();
            }
            return upgradedate;
        }

        /// <summary>
        /// Writes the date under the same key GetUpgradeDate reads. If the key cannot be opened
        /// nothing is stored, so later runs again treat the date as now.
        /// </summary>
        private static void PersistUpgradeDate(DateTime dt)
        {
            string uppath = Telranix.PrintArtist.InterOp.ConfigReader.ConfigRoot;
            RegistryKey subkey = Registry.CurrentUser.OpenSubKey(uppath, true);
            if (subkey != null)
            {
                string upgradedate = dt.ToString("yyyyMMdd");
                subkey.SetValue("UpgradeDate", upgradedate);
                subkey.Close();
            }
        }
    }

    /// <summary>
    /// Single-file catalogues (graphics, blank layouts, quotes): unpack a fresh update over the
    /// working database and load it, with no packs and no favourites merge.
    /// </summary>
    internal class NativeContentLoadProcessor : ContentLoadProcessor
    {
        public NativeContentLoadProcessor(string userdbpath, string relativepath, IUpdateContentProcessor updateprocessor, IContentFactory factory)
            : base(userdbpath, relativepath, updateprocessor, factory)
        {
        }

        /// <summary>
        /// Same first-fetch logic as the layout processor, without card packs.
        /// </summary>
        protected override bool PreLoad()
        {
            if (!File.Exists(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(UserDbPath)))
            {
                UpdateProcessor.Update(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(UserDbPath), RelativePath + Path.GetFileName(UserDbPath),
                    true, Telranix.PrintArtist.InterOp.ConfigReader.ProductID);
            }

            return File.Exists(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(UserDbPath)) || File.Exists(UserDbPath);
        }

        protected override IStorageCategory MergeAndLoad()
        {
            IStorageCategory category = null;
            // A fresh update replaces the working database outright, and the marker is set to 0 so
            // the same update is applied only once.
            if (IsConfigFresh(UserDbPath))
            {
                zlib.ZlibHelper.UnCompressFile(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(UserDbPath), UserDbPath);
                string configfilepath = ZENMEZOContentAsyncLoader.Utility.GetConfigPath(UserDbPath);
                File.WriteAllBytes(configfilepath, new byte[] { 0 });
            }

            // First run: the database is unpacked from the update file even when that file is not
            // marked fresh.
            if (File.Exists(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(UserDbPath)) && !File.Exists(UserDbPath))
            {
                zlib.ZlibHelper.UnCompressFile(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(UserDbPath), UserDbPath);
            }

            if (File.Exists(UserDbPath))
            {
                category = ContentDbLoader.Load(UserDbPath, Factory);
            }

            return category;
        }


        /// <summary>
        /// Fetches a newer update now; the next MergeAndLoad applies it.
        /// </summary>
        protected override void PostLoad()
        {
            UpdateProcessor.Update(ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(UserDbPath), RelativePath + Path.GetFileName(UserDbPath),
                    true, Telranix.PrintArtist.InterOp.ConfigReader.ProductID);
        }
    }

    /// <summary>
    /// Entry point and shared state: starts the loader threads, runs update checks, and publishes
    /// the loaded roots to ContentRoot.
    /// </summary>
    public class ZENMEZOContentAsyncLoader
    {
        /// <summary>
        /// 0 until a load publishes no category, then 1. It is written with Interlocked and never
        /// reset to 0 in this code.
        /// </summary>
        private static int _loadError = 0;
        /// <summary>
        /// Created unset on first access; it is set once, when the layout root is published.
        /// </summary>
        private static ManualResetEvent _layoutReadyEvent = null;
        public static int LoadError
        {
            get
            {
                return _loadError;
            }

        }

        /// <summary>
        /// A ManualResetEvent stays signalled once set, so waiters that arrive later also pass
        /// without blocking.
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

        public class Utility
        {
            /// <summary>
            /// SHA-1 of the file's contents, or null when the file does not exist; the update
            /// processors compare these values.
            /// </summary>
            public static byte[] GetFileHash(string fileName)
            {
                byte[] hashvalue = null;
                if (File.Exists(fileName))
                {
                    using (System.Security.Cryptography.HashAlgorithm hash = new System.Security.Cryptography.SHA1Managed())
                    using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                    {
                        hashvalue = hash.ComputeHash(stream);
                    }
                }
                return hashvalue;
            }

            /// <summary>
            /// Only the file name is kept. Example: "C:\Data\Lib.db" becomes
            /// "&lt;Updates&gt;\Lib.db", so every catalogue's update file sits in the single
            /// Updates folder.
            /// </summary>
            public static string GetUpdatePath(string dbpath)
            {
                return Path.Combine(GetUpdateFolderPath(), ZENMEZOContentAsyncLoader.Utility.GetDbName(dbpath));
            }

            public static string GetUpdateFolderPath()
            {
                return Telranix.PrintArtist.InterOp.ConfigReader.GetContentTreeSubFolder("Updates");
            }

            public static string GetDbName(string dbpath)
            {
                return Path.GetFileName(dbpath);
            }

            /// <summary>
            /// Example: "C:\Data\Lib.db" gives "&lt;Updates&gt;\Lib.db.config", the one-byte marker
            /// that IsConfigFresh reads.
            /// </summary>
            public static string GetConfigPath(string dbpath)
            {
                return GetUpdatePath(dbpath) + ".config";
            }
        }


        /// <summary>
        /// Returns false for a path that is not one of the four known catalogues; otherwise loading
        /// continues on its own thread while the caller returns.
        /// </summary>
        public static bool Load(string userDbPath)
        {
            ContentLoadProcessor processor = CreateContentLoadProcessor(userDbPath);
            if (processor != null)
            {
                Thread thread = new Thread(new ThreadStart(processor.Execute));
                // A background thread does not keep the process alive when the application exits.
                thread.IsBackground = true;
                thread.Start();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fetches the updates of the four catalogues now (the menu's update check). Returns true
        /// when an update is waiting in the Updates folder: it reaches the catalogue at the next
        /// start.
        /// </summary>
        public static bool CheckUpdates()
        {
            // Each catalogue gets a fresh processor, and Refresh runs only its PostLoad fetch,
            // synchronously on the calling thread.
            string[] dbpaths = new string[] { DbPathManager.LayoutDatabasePath, DbPathManager.BlankLayoutDatabasePath,
                DbPathManager.GraphicDatabasePath, DbPathManager.QuoteDatabasePath };
            foreach (string dbpath in dbpaths)
            {
                ContentLoadProcessor processor = CreateContentLoadProcessor(dbpath);
                if (processor != null)
                {
                    processor.Refresh();
                }
            }
            // A refresh that downloaded nothing can still return true when an earlier update is
            // still waiting.
            return HasPendingUpdates();
        }

        /// <summary>
        /// True when an update file in the Updates folder is marked fresh (its ".config" marker
        /// holds 1), i.e. not yet unpacked or merged.
        /// </summary>
        public static bool HasPendingUpdates()
        {
            // A missing folder means no update has ever been fetched.
            string folder = Utility.GetUpdateFolderPath();
            if (!Directory.Exists(folder))
            {
                return false;
            }

            foreach (string configpath in Directory.GetFiles(folder, "*.config"))
            {
                // Strips the ".config" suffix: "<Updates>\Lib.db.config" gives "<Updates>\Lib.db".
                // A marker whose update file is gone does not count.
                string updatepath = configpath.Substring(0, configpath.Length - ".config".Length);
                byte[] mark = File.ReadAllBytes(configpath);
                if (File.Exists(updatepath) && mark.Length > 0 && mark[0] != 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The quote catalogue gets its own factory; any other path, known or not, gets the
        /// downloadable-content factory.
        /// </summary>
        public static IContentFactory CreateContentFactory(string userDbPath)
        {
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
        /// In the ESD build the layout and graphic catalogues are fetched from the web service, and
        /// the others are always copied from the local install.
        /// </summary>
        private static IUpdateContentProcessor CreateUpdateContentProcessor(string userDbPath)
        {
            if (AlreVio.Shell.ESDVersion)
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
            IUpdateContentProcessor updateprocessor = CreateUpdateContentProcessor(userDbPath);
            IContentFactory factory = CreateContentFactory(userDbPath);

            // Both creators above always return an instance, so in practice an unknown path is
            // what yields null, at the end.
            if (updateprocessor == null || factory == null)
            {
                return null;
            }

            // The comparisons are exact and case-sensitive, so the caller must pass the
            // DbPathManager path itself.
            if (string.Compare(userDbPath, DbPathManager.LayoutDatabasePath) == 0)
            {
                // Layouts are kept per locale; the trailing backslash lets file names and the pack
                // subpath be appended directly.
                return new LayoutContentLoadProcessor(userDbPath,
                string.Format(@"Layouts\{0}{1}", Telranix.PrintArtist.InterOp.ConfigReader.LocaleString, @"\"), updateprocessor, factory);
            }
            else if (string.Compare(userDbPath, DbPathManager.GraphicDatabasePath) == 0)
            {
                return new NativeContentLoadProcessor(userDbPath, @"Graphics\", updateprocessor, factory);
            }
            else if (string.Compare(userDbPath, DbPathManager.BlankLayoutDatabasePath) == 0)
            {
                return new NativeContentLoadProcessor(userDbPath,
                    string.Format(@"Layouts - Blanks\{0}{1}", Telranix.PrintArtist.InterOp.ConfigReader.LocaleString, @"\"), updateprocessor, factory);
            }
            else if (string.Compare(userDbPath, DbPathManager.QuoteDatabasePath) == 0)
            {
                return new NativeContentLoadProcessor(userDbPath, @"Quotes\", updateprocessor, factory);
            }

            // Load and CheckUpdates skip a path for which no processor exists.
            return null;
        }

        /// <summary>
        /// Publishes a loaded root for its catalogue; a null category only records the load error.
        /// </summary>
        public static void SetContentRootStorage(string dbPath, IStorageCategory cat)
        {
            // The layout event is not set on this path, so anything waiting on LayoutReadyEvent
            // stays blocked after a failed layout load.
            if (cat == null)
            {
                Interlocked.Exchange(ref _loadError, 1);
                return;
            }

            // Each root is assigned only while it is still null; a later call for the same
            // catalogue leaves the existing root in place.
            if (string.Compare(DbPathManager.LayoutDatabasePath, dbPath) == 0 && ContentRoot.LayoutRoot == null)
            {
                ContentRoot.LayoutRoot = cat;
                // The trial and locked-pack lists and the matching envelopes depend on the layout
                // root, so they are built before waiters are released.
                ContentRoot.InitTrialContentList();
                ContentRoot.InitLockPackContent();
                ContentRoot.InitMatchingEnvelopes();
                LayoutReadyEvent.Set();
            }

            // The remaining roots are just stored; unlike the layout root, no event or derived
            // list depends on them.
            if (string.Compare(DbPathManager.BlankLayoutDatabasePath, dbPath) == 0 && ContentRoot.BlankRoot == null)
            {
                ContentRoot.BlankRoot = cat;
            }

            if (string.Compare(DbPathManager.GraphicDatabasePath, dbPath) == 0 && ContentRoot.GraphicRoot == null)
            {
                ContentRoot.GraphicRoot = cat;
            }

            if (string.Compare(DbPathManager.QuoteDatabasePath, dbPath) == 0 && ContentRoot.QuoteRoot == null)
            {
                ContentRoot.QuoteRoot = cat;
            }
        }
    }
}
