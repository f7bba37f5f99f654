using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using ContentManagement.DataModel;
using ContentManagement.Interface;
using AlreVio.Windows;
using Telranix.PrintArtist.InterOp;

namespace AlreVio
{
    /// <summary>
    /// The help, manual, video tutorial, support and web-site menu items, the window title and a
    /// new document from scratch.
    /// </summary>
    public partial class Shell
    {
        #region Help menu

        private void ZENMEZOManual_Click(object sender, RoutedEventArgs e)
        {
            string manual = ConfigReader.ManualFile;
            if (!File.Exists(manual))
            {
                StyleMessageBox.Show(this, string.Format(App.StrDict["strHelpFileMissing"], manual));
                return;
            }
            StartShell(manual);
        }

        /// <summary>
        /// As on the home page: without Flash a message is shown instead of the video window.
        /// </summary>
        private void ZENMEZOVideoTutorial_Click(object sender, RoutedEventArgs e)
        {
            if (IsFlashInstalled())
            {
                VideoWindow win = new VideoWindow();
                win.Owner = this;
                win.ShowDialog();
            }
            else
                StyleMessageBox.Show(App.StrDict["strInstallFlashForTutorial"]);
        }

        private void ZENMEZOSuport_Click(object sender, RoutedEventArgs e)
        {
            StartShell(ConfigReader.SupportUrl);
        }

        private void itemZENMEZOOnline_Click(object sender, RoutedEventArgs e)
        {
            BrowserZENMEZOOnline();
        }

        /// <summary>
        /// Opens the product's web site in the user's browser.
        /// </summary>
        public static void BrowserZENMEZOOnline()
        {
            StartShell(ConfigReader.ProductSiteUrl);
        }

        /// <summary>
        /// Opens a file or address with the program Windows associates with it; a failure is shown.
        /// </summary>
        private static void StartShell(string target)
        {
            try
            {
                Process.Start(new ProcessStartInfo(target) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                StyleMessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Title

        /// <summary>
        /// "name - program" while a saved document is open in the art studio, the program name
        /// otherwise (a new document lives in a temporary file until it is saved).
        /// </summary>
        public void UpdateAppTitle()
        {
            string title = ConfigReader.AssemblyTitle;
            if (IsViewAvailable && ActiveView.Document != null)
            {
                string path = ActiveView.Document.PathName;
                if (!string.IsNullOrEmpty(path) && !path.EndsWith(".tmp"))
                {
                    title = Path.GetFileNameWithoutExtension(path) + " - " + title;
                }
            }
            Title = title;
        }

        #endregion

        #region New from scratch

        /// <summary>
        /// Opens a new document in the art studio: a copy of the first blank layout of the blank
        /// layouts catalogue, so saving asks for a name. Waits for the content like the studio.
        /// </summary>
        private void OnNewFromScratch()
        {
            EndPhotoFrameEditing.DoIt();
            if (!ContentWaitSync.CheckContentReady())
            {
                return;
            }

            string layoutFile = ExtractFirstBlankLayout();
            if (layoutFile == null)
            {
                StyleMessageBox.Show(App.StrDict["strNoBlankLayout"], App.StrDict["strWarning"]);
                return;
            }
            App.NavigationService.GotoArtStudio(layoutFile);
        }

        private static string ExtractFirstBlankLayout()
        {
            StorageCategory blankRoot = ContentRoot.BlankRoot as StorageCategory;
            if (blankRoot == null)
            {
                return null;
            }

            List<IContent> blanks = blankRoot.GetContentList(delegate(IContent content) { return content is IEsdContent; });
            foreach (IContent content in blanks)
            {
                IEsdContent blank = (IEsdContent)content;
                if (!ContentDownloadAdapter.DownloadContent(blank))
                {
                    continue;
                }

                // Its record in the installed archive, or its downloaded file.
                string tempFileName = Path.GetTempFileName();
                try
                {
                    blank.CopyContent(tempFileName);
                    return tempFileName;
                }
                catch (IOException)
                {
                    File.Delete(tempFileName);
                }
            }
            return null;
        }

        #endregion
    }
}
