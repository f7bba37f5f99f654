/*
 * Clears several local cache folders behind a progress dialog that has no close button.
 * Window_Loaded gathers every file and directory to remove into static lists, sets the progress
 * maximum to their total and starts DeleteThread. That thread deletes files first and then
 * directories, counting each attempt in _tcount and setting _failed on any exception. A 100 ms
 * dispatcher timer polls the count on the UI thread and, once it reaches the maximum, closes the
 * dialog with true only if nothing failed.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Threading;
using System.Windows.Interop;
using Telranix.PrintArtist.InterOp;

namespace AlreVio.Windows
{
    /// <summary>
    /// Interaction logic for ClearESDCache.xaml
    /// </summary>
    public partial class ClearESDCache : Window
    {
        #region Constants
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x00080000;
        #endregion
        #region Fields
        /// <summary>
        /// These fields are static, shared with the delete thread; each opening of the dialog
        /// starts them afresh in Window_Loaded.
        /// </summary>
        private static int _tcount = 0;
        private static bool _failed = false;
        private static List<string> _listDeleteFiles = new List<string>();
        private static List<string> _listDeleteDirectories = new List<string>();

        /// <summary>
        /// Polls the delete thread's progress; stopped by OnTimer once every queued entry has been
        /// attempted.
        /// </summary>
        private DispatcherTimer _timer;
        #endregion

        #region WinAPI
        [DllImport("user32.dll", EntryPoint = "GetWindowLong", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        #endregion

        #region Constructors
        public ClearESDCache()
        {
            InitializeComponent();
        }
        #endregion
        #region Event handlers
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            IntPtr wih = new WindowInteropHelper(this).Handle;
            // Clearing WS_SYSMENU from the current style removes the title bar's system menu and
            // close button while the deletion runs.
            SetWindowLong(wih, GWL_STYLE, GetWindowLong(wih, GWL_STYLE) & ~WS_SYSMENU);

            // Start timer
            _timer = new DispatcherTimer(
                TimeSpan.FromMilliseconds(100),
                DispatcherPriority.Send,
                new EventHandler(OnTimer), this.Dispatcher);
            // Ticks run on this window's dispatcher, the same thread as this handler, so none can
            // run before the lists are built and progress.Maximum is set below.
            _timer.Start();

            // A clear run earlier in this session leaves nothing behind to count or delete again.
            _tcount = 0;
            _failed = false;
            _listDeleteFiles.Clear();
            _listDeleteDirectories.Clear();

            // Get folders to delete
            string ctupdFolder = ConfigReader.GetContentTreeUpdatesFolder();
            string sharedGraphicsFolder = ConfigReader.GetAppDataGraphicFolder();
            string localeLayoutsFolder = ConfigReader.GetAppDataLayoutsLocaleFolder();
            string thumbnailsFolder = ConfigReader.GetAppDataThumbnailFolder();
            
            string[] ctupdFiles = null;
            string[] sgFiles = null;
            string[] llFiles = null;
            string[] thumbFiles = null;

            string[] sgDirs = null;
            string[] llDirs = null;
            string[] thumbDirs = null;

            // CTUPD
            if (Directory.Exists(ctupdFolder))
            {
                // Files at every depth are queued; the root goes on the directory list, which is
                // processed only after all files.
                ctupdFiles = Directory.GetFiles(ctupdFolder, "*.*", SearchOption.AllDirectories);
                if (ctupdFiles != null)
                {
                    _listDeleteFiles.AddRange(ctupdFiles);
                }
                // root folder for ctupd, delete it too
                _listDeleteDirectories.Add(ctupdFolder);
            }

            // Shared Graphics
            if (Directory.Exists(sharedGraphicsFolder))
            {
                sgFiles = Directory.GetFiles(sharedGraphicsFolder, "*.*", SearchOption.AllDirectories);
                if (sgFiles != null)
                {
                    _listDeleteFiles.AddRange(sgFiles);
                }
                // Only first-level subfolders are queued, because the recursive Directory.Delete
                // removes anything deeper; the parent folder follows its subfolders in the list.
                sgDirs = Directory.GetDirectories(sharedGraphicsFolder, "*.*", SearchOption.TopDirectoryOnly);
                if (sgDirs != null)
                {
                    _listDeleteDirectories.AddRange(sgDirs);
                }
                _listDeleteDirectories.Add(sharedGraphicsFolder);
            }

            // Locale Layouts
            if (Directory.Exists(localeLayoutsFolder))
            {
                llFiles = Directory.GetFiles(localeLayoutsFolder, "*.*", SearchOption.AllDirectories);
                if (llFiles != null)
                {
                    _listDeleteFiles.AddRange(llFiles);
                }
                llDirs = Directory.GetDirectories(localeLayoutsFolder, "*.*", SearchOption.TopDirectoryOnly);
                if (llDirs != null)
                {
                    _listDeleteDirectories.AddRange(llDirs);
                }
                _listDeleteDirectories.Add(localeLayoutsFolder);
                // GetAppDataLayoutsFolder is queued right after the locale folder, and only when
                // the locale folder exists; its recursive delete removes whatever it still holds.
                _listDeleteDirectories.Add(ConfigReader.GetAppDataLayoutsFolder()); // will clear layouts folder
            }

            // Thumbnails
            if (Directory.Exists(thumbnailsFolder))
            {
                thumbFiles = Directory.GetFiles(thumbnailsFolder, "*.*", SearchOption.AllDirectories);
                if (thumbFiles != null)
                {
                    _listDeleteFiles.AddRange(thumbFiles);
                }
                // only up to one level of recursion...
                thumbDirs = Directory.GetDirectories(thumbnailsFolder, "*.*", SearchOption.TopDirectoryOnly);
                if (thumbDirs != null)
                {
                    _listDeleteDirectories.AddRange(thumbDirs);
                }
                _listDeleteDirectories.Add(thumbnailsFolder);
            }

            // One progress step per queued entry: 40 files and 5 directories give a maximum of 45,
            // and OnTimer closes the dialog once _tcount reaches 45. If none of the four folders
            // exists the maximum is 0, and the first tick closes the dialog with true.
            progress.Maximum = _listDeleteFiles.Count + _listDeleteDirectories.Count;

            Thread thread = new Thread(DeleteThread);
            thread.Start(null);
        }

        /// <summary>
        /// Touches no controls and reports only through _tcount and _failed, which OnTimer reads.
        /// </summary>
        private void DeleteThread(object param)
        {
            foreach (string file in _listDeleteFiles)
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception)
                {
                    // An exception, such as from a read-only or locked file, marks the run as
                    // failed but does not stop the loop.
                    _failed = true;
                }
                finally
                {
                    // Counted in finally so failed attempts also advance progress; otherwise the
                    // count would stop short of the maximum and the dialog would stay open.
                    _tcount++;
                }
            }

            foreach (string folder in _listDeleteDirectories)
            {
                try
                {
                    // Recursive, so files that failed above or that appeared after the scan are
                    // also removed along with the folder.
                    Directory.Delete(folder, true);
                }
                catch (Exception)
                {
                    _failed = true;
                }
                finally
                {
                    _tcount++;
                }
            }
        }

        private void OnTimer(object sender, EventArgs e)
        {
            if (progress.Maximum > _tcount)
            {
                progress.Value = _tcount;
            }
            else
            {
                _timer.Stop();
                // Setting DialogResult closes a window opened with ShowDialog; the caller gets
                // false if any file or directory could not be deleted.
                this.DialogResult = (!_failed);
            }
        }
        #endregion
    }
}
