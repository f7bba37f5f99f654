/*
 * Uploads every file under a folder that matches a pattern through Upload2CloudHelper, over one or
 * more passes. Each pass reads the files into memory, queues them for upload and waits for the
 * workers to finish. The helper deletes each file it uploads and counts it in the shared
 * ProgressIndicator, so whatever a later scan finds is a file that failed.
 */
using System;
using System.Linq;
using System.IO;

namespace ContentManagement.Cloud
{
    public class UploadFiles2Cloud
    {
        /// <summary>
        /// Reads each file whole and queues it. A file that throws while being read or queued is
        /// skipped, stays on disk and is picked up by the next pass's rescan. Always returns true.
        /// </summary>
        private static bool UploadFilesOneTime(Upload2CloudHelper cloudHelper, FileInfo[] files, string sFolder)
        {
            FileStream isLax;
            byte[] bytesLaxAxe;

            foreach (FileInfo f in files)
            {
                try
                {
                    isLax = new FileStream(f.FullName, FileMode.Open, FileAccess.Read);
                    bytesLaxAxe = new byte[isLax.Length];
                    isLax.Read(bytesLaxAxe, 0, (int)isLax.Length);
                    isLax.Close();

                    cloudHelper.QueueUploadContentFile(f.FullName, sFolder, bytesLaxAxe);
                }
                catch (Exception e)
                {
                }
            }

            // Blocks until this pass's workers finish or the helper's wait limit runs out, so the
            // next rescan sees the deletions.
            cloudHelper.WaitToFinishUploadContentFile();

            return true;
        }

        /// <summary>
        /// Returns true only if no matching file is left afterwards. Uploaded files are deleted, so
        /// leftovers mean failures. A retry count below 1 is raised to 1.
        /// </summary>
        public static bool Upload(ProgressIndicator progressIndicator, Upload2CloudHelper cloudHelper, string sFolder, string searchPattern, int nMaxRetryTimes)
        {
            if (cloudHelper == null || cloudHelper.ObjUpload2Cloud == null)
                return false;

            try
            {
                if (Directory.Exists(sFolder) == false)
                {
                    // A missing folder reports 0 of 0 rather than leaving the old totals in place.
                    progressIndicator.Total = 0;
                    progressIndicator.Handled = 0;
                    return false;
                }

                nMaxRetryTimes = nMaxRetryTimes < 1 ? 1 : nMaxRetryTimes;

                DirectoryInfo targetFolderInfo = new DirectoryInfo(sFolder);
                FileInfo[] files = targetFolderInfo.GetFiles(searchPattern, SearchOption.AllDirectories);

                // Total and Handled are set once here, not per pass, so Handled adds up across
                // retries toward the first scan's count.
                cloudHelper.ProgressIndicator = progressIndicator;
                progressIndicator.Total = files.Length;
                progressIndicator.Handled = 0;

                for (int nRetryTimes = 0; nRetryTimes < nMaxRetryTimes; nRetryTimes++)
                {
                    Upload2CloudHelper.WriteLog(string.Format("Begin to upload folder: {0}, searchPattern = {1}, current retry time = {2} \r\n", sFolder, searchPattern, nRetryTimes + 1));

                    if (nRetryTimes > 0)
                    {
                        // Later passes rescan the folder, so they resend only what failed before.
                        // The first pass reuses the initial scan.
                        targetFolderInfo = new DirectoryInfo(sFolder);
                        files = targetFolderInfo.GetFiles(searchPattern, SearchOption.AllDirectories);
                    }

                    // With three retries allowed and everything uploaded in pass one, the pass-two
                    // rescan is empty and the loop ends here.
                    if (files.Length < 1)
                        break;

                    // Files are queued in the reverse of the order the scan returned them.
                    FileInfo[] rfiles = files.AsEnumerable().Reverse().ToArray();

                    UploadFilesOneTime(cloudHelper, rfiles, sFolder);
                }

                DirectoryInfo testfolderInfo = new DirectoryInfo(sFolder);
                FileInfo[] testfiles = testfolderInfo.GetFiles(searchPattern, SearchOption.AllDirectories);
                return testfiles.Length < 1;
            }
            catch (Exception e)
            {
            }

            return false;
        }
    }
}
