/*
 * Prepares, rebuilds and loads the layout content database, and requests its files from the update
 * processor. PreLoad asks for the compressed copy of the user database and any missing installed
 * pack files, then reports whether some form of the database exists. MergeAndLoad either rebuilds
 * the database from the downloaded pack files or unpacks the fresh compressed copy, keeps the
 * user's favorites across the rebuild, and loads the result. PostLoad requests the database again
 * and, outside trial mode and at most once per configured interval, refreshes the pack files from
 * a server-side pack list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ContentManagement;
using static AlreVio.ZENMEZOContentAsyncLoader;
using ContentManagement.Interface;
using Telranix.PrintArtist.InterOp;
using System.IO;
using ContentManagement.Client;
using Microsoft.Win32;
using zlib;
using ContentManagement.BuildDatabase;
using System.Globalization;

namespace AlreVio.LoadContent
{
    class LayoutContentLoadProcessor : ContentLoadProcessor
    {
        public LayoutContentLoadProcessor(string userdbpath, string relativepath, IUpdateContentProcessor updateprocessor, IContentFactory factory)
            : base(userdbpath, relativepath, updateprocessor, factory)
        {

        }

        /// <summary>
        /// Downloads are only requested for files absent from the update folder. Success needs
        /// either the compressed update copy or an already unpacked database.
        /// </summary>
        protected override bool PreLoad()
        {
            if (!File.Exists(Utility.GetUpdatePath(UserDbPath)))
            {
                UpdateProcessor.Update(Utility.GetUpdatePath(UserDbPath), this.RelativePath + Path.GetFileName(UserDbPath), true, ConfigReader.ProductID);
            }

            if (PackRecordSet.HasInstalled)
            {
                foreach (string i in PackRecordSet.InstalledPackList)
                {
                    string fileName = i;
                    fileName += ".cti";
                    string localfileName = "Layout_" + fileName;

                    if (!File.Exists(Utility.GetUpdatePath(localfileName)))
                    {
                        UpdateProcessor.Update(Utility.GetUpdatePath(localfileName), this.RelativePath + ConfigReader.CardPackRelativePath + fileName, true, 0);
                    }
                }
            }

            return File.Exists(Utility.GetUpdatePath(UserDbPath)) || File.Exists(UserDbPath);
        }

        protected override IStorageCategory MergeAndLoad()
        {
            IStorageCategory storage = null;
            // When favorites must be kept, the current database is moved aside to a .temp file so
            // a rebuild can write a new file at UserDbPath.
            bool needMergeFav = NeedMergeFav();
            string oldpath = UserDbPath + ".temp";
            if (needMergeFav)
            {
                File.Delete(oldpath);
                File.Move(UserDbPath, oldpath);
            }

            bool bMergedPacks = false;
            // Pack merging takes precedence over unpacking the fresh compressed copy. After
            // unpacking, the config file is overwritten with one byte, the same write MergePacks
            // applies to layout config files.
            if (NeedMergePacks())
            {
                bMergedPacks = MergePacks(UserDbPath);
            }
            else if (IsConfigFresh(UserDbPath))
            {
                bMergedPacks = ZlibHelper.UnCompressFile(Utility.GetUpdatePath(UserDbPath), UserDbPath);

                string temppath = Utility.GetConfigPath(UserDbPath);
                byte[] t8 = new byte[1];
                File.WriteAllBytes(temppath, t8);
            }

            if (needMergeFav)
            {
                // If no new database was produced, the moved-aside file is restored. Otherwise
                // favorites from the old file are merged into the newly built one.
                if (!bMergedPacks)
                {
                    File.Delete(UserDbPath);
                    File.Move(oldpath, UserDbPath);
                }
                else
                {
                    storage = ContentDbLoader.Load(UserDbPath, Factory);
                    IStorageCategory f = ContentDbLoader.Load(oldpath, Factory);
                    DatabaseUtility.MergeFavorite(f as ContentManagement.DataModel.StorageCategory, storage as ContentManagement.DataModel.StorageCategory, UserDbPath);
                }
                File.Delete(oldpath);
            }

            // Covers a first run with only the compressed copy present, or a case where no branch
            // above produced a database.
            if (File.Exists(Utility.GetUpdatePath(UserDbPath)) && !File.Exists(UserDbPath))
            {
                ZlibHelper.UnCompressFile(Utility.GetUpdatePath(UserDbPath), UserDbPath);
            }

            // Storage is already loaded when favorites were merged, so the file is read only once.
            if (storage == null && File.Exists(UserDbPath))
            {
                storage = ContentDbLoader.Load(UserDbPath, Factory);
            }

            return storage;
        }

        protected override void PostLoad()
        {
            UpdateProcessor.Update(Utility.GetUpdatePath(UserDbPath), this.RelativePath + Path.GetFileName(UserDbPath), true, ConfigReader.ProductID);

            if (App.IsTrial)
                return;

            // The date is kept in the registry as yyyyMMdd. When none is stored, today is saved
            // and used, so the first run does not check packs.
            string oldStr = GetUpgradeDate();
            DateTime oldDate;
            if (String.IsNullOrEmpty(oldStr))
            {
                PersistUpgradeDate(DateTime.Now);
                oldDate = DateTime.Now;
            }
            else
            {
                oldDate = DateTime.ParseExact(oldStr, "yyyyMMdd", CultureInfo.InvariantCulture);
            }

            object obj = ConfigReader.GetConfigValue("Developer", "PendingPackUpdate");
            // Example: a date stored 10 days ago with the default interval of 15 gives a point 5
            // days ahead, so the method returns before checking packs.
            int interval = (obj == null) ? 15 : (int)obj;
            if (oldDate.AddDays(interval) > DateTime.Now)
                return;

            // The pack list is requested with false as the third argument, unlike every pack file
            // request, which passes true.
            UpdateProcessor.Update(Utility.GetUpdatePath("pack.lst"), RelativePath + ConfigReader.CardPackRelativePath + "pack.lst", false, 0);
            if (File.Exists(Utility.GetUpdatePath("pack.lst")))
            {
                string[] packnames = File.ReadAllLines(Utility.GetUpdatePath("pack.lst"));
                // A present but empty pack list ends the method without falling back to the
                // installed pack list, because that fallback runs only when the list file is
                // absent.
                if (packnames != null && packnames.Length > 0)
                {
                    foreach (string i in packnames)
                    {
                        string fileName = i + ".cti";
                        string localFileName = "Layout_" + fileName;

                        UpdateProcessor.Update(Utility.GetUpdatePath(localFileName), this.RelativePath + ConfigReader.CardPackRelativePath + fileName, true, 0);
                    }

                    return;
                }
            }
            else if (PackRecordSet.HasInstalled)
            {
                foreach (string i in PackRecordSet.InstalledPackList)
                {
                    string fileName = i;
                    fileName += ".cti";
                    string localFileName = "Layout_" + fileName;

                    UpdateProcessor.Update(Utility.GetUpdatePath(localFileName), this.RelativePath + ConfigReader.CardPackRelativePath + fileName, true, 0);
                }
            }
        }

        /// <summary>
        /// Merges every downloaded layout pack file with the compressed user database and builds a
        /// new database at destpath. The layout config files are overwritten only after a
        /// successful build. Any exception deletes destpath, so MergeAndLoad restores the
        /// moved-aside database.
        /// </summary>
        private bool MergePacks(string destpath)
        {
            try
            {
                string[] filenames = Directory.GetFiles(Utility.GetUpdateFolderPath(), "*Layout_*.cti");
                List<string> cstiFullFileNameList = filenames.ToList<string>();

                using (MergeLayoutCategory merge = new MergeLayoutCategory(cstiFullFileNameList, Utility.GetUpdatePath(UserDbPath), Factory))
                {
                    if (merge.Execute() == true && merge.MainCategory != null)
                    {
                        BuildLayoutDbFromCategory build = new BuildLayoutDbFromCategory(destpath);
                        build.Build(merge.MainCategory, merge.MainKeywordList);
                    }
                    else
                    {
                        // Returning here leaves destpath untouched and skips rewriting the config
                        // files.
                        return false;
                    }
                }

                string[] createdContentConfigs = Directory.GetFiles(Utility.GetUpdateFolderPath(), "*Layout*.config");
                foreach (string i in createdContentConfigs)
                {
                    File.WriteAllBytes(i, new byte[1]);
                }
            }
            catch (Exception)
            {
                File.Delete(destpath);
                return false;
            }

            return true;
        }

        private bool NeedMergeFav()
        {
            // Favorites need saving only when an existing database is about to be replaced, either
            // by unpacking a fresh copy or by a pack merge.
            return File.Exists(UserDbPath) && (IsConfigFresh(UserDbPath) || NeedMergePacks());
        }

        private bool NeedMergePacks()
        {
            // With no layout config files present, no pack counts as needing a merge, whatever
            // pack files exist.
            string[] t8s = Directory.GetFiles(Utility.GetUpdateFolderPath(), "*Layout_*.config");
            if (t8s == null || t8s.Length == 0)
                return false;

            string[] packs = Directory.GetFiles(Utility.GetUpdateFolderPath(), "*Layout*.cti");
            foreach (string i in packs)
            {
                if (IsConfigFresh(i))
                    return true;
            }

            return false;
        }

        private static string GetUpgradeDate()
        {
            string result = string.Empty;
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(ConfigReader.ConfigRoot, false);
            if (rk != null)
            {
                // The value comes back null when the name is absent or is not a string, and the
                // caller treats null the same as empty.
                result = rk.GetValue("UpgradeDate") as String;
                rk.Close();
            }

            return result;
        }

        private static void PersistUpgradeDate(DateTime dt)
        {
            // If the key does not exist nothing is stored, so each later run again treats today as
            // the upgrade date.
            RegistryKey reg = Registry.CurrentUser.OpenSubKey(ConfigReader.ConfigRoot, true);
            if (reg != null)
            {
                string strDate = dt.ToString("yyyyMMdd");
                reg.SetValue("UpgradeDate", strDate);
                reg.Close();
            }
        }
    }
}
