using System;
using System.Collections.Generic;
using System.IO;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using MonetEngine.Controller;
using MonetEngine;
using AlreVio.WinForms;

namespace AlreVio.NavigationPages
{
    // <summary>
    // Interaction logic for SavedProjectsPage.xaml
    // </summary>
    //
    public partial class SavedProjectsPage : UserControl
    {
        /// <summary>
        /// Replaced wholesale on each reload and bound as the list box's ItemsSource, so it always
        /// matches what the list shows.
        /// </summary>
        private List<SavedProjectItem> SavedProjectList { get; set; }

        public SavedProjectsPage()
        {
            InitializeComponent();
        }

        // <summary>
        // Examines a folder for .HMK files and adds them to the Listbox.
        // </summary>
        // <param name="arg"></param>
        #region ReloadProjectsPage
        public void ReloadProjectsPage(Object arg)
        {
            // Builds a fresh list each time, so files deleted since the last visit drop out of the
            // view.
            List<SavedProjectItem> fileList = new List<SavedProjectItem>();
            // When no folder has been remembered yet, the list is left empty.
            string path = UserPreferenceController.LastSaveAndOpenFolder;

            if (!String.IsNullOrEmpty(path) && Directory.Exists(path))
            {
                DirectoryInfo folderInfo = new DirectoryInfo(path);
                FileInfo[] files = folderInfo.GetFiles();

                foreach (FileInfo finfo in files)
                {
                    // Lower-cased so ".HMK" and ".Hmk" files match the ".hmk" case as well.
                    string fileExt = finfo.Extension.ToLower();
                    switch (fileExt)
                    {
                        case ".hmk":
                            {
                                SavedProjectItem item = new SavedProjectItem();
                                item.Name = finfo.Name;
                                item.Path = finfo.FullName;
                                fileList.Add(item);
                            }
                            break;

                        default:
                            break;
                    }
                }
            }

            // A new list is assigned rather than the old one being edited; a plain List raises no
            // change events, so rebinding is what refreshes the view.
            SavedProjectList = fileList;
            _lstProject.ItemsSource = SavedProjectList;

            // Selecting the first item raises SelectionChanged and loads its thumbnail. With an
            // empty list nothing is selected, and the handler then clears the image.
            _lstProject.SelectedIndex = 0;
        }
        #endregion

        // <summary>
        // Opens the selected project
        // </summary>
        // <param name="sender"></param>
        // <param name="e"></param>
        #region OnOpenSelected
        private void OnOpenSelected(object sender, RoutedEventArgs e)
        {
            SavedProjectItem selitem = (_lstProject.SelectedItem as SavedProjectItem);
            if (selitem == null) return;

            // The old cursor is restored only after GotoArtStudio returns, so the wait cursor
            // stays up while the project opens.
            Cursor cur = this.Cursor;
            this.Cursor = Cursors.Wait;

            string filePath = selitem.Path;

            // Ask Art Studio to open it
            App.NavigationService.GotoArtStudio(filePath);

            this.Cursor = cur;
        }
        #endregion

        // <summary>
        // Pops up a dialog to allow users to browse and select a saved project
        // </summary>
        // <param name="sender"></param>
        // <param name="e"></param>
        #region OnBrowseProjects
        private void OnBrowseProjects(object sender, RoutedEventArgs e)
        {
            App.Shell.OpenBrowseFile();
        }
        #endregion

        #region LstProject_SelectionChanged
        // <summary>
        // Event handler.  Tries to old the .HMK thumbnail.  Uses stream classes that user MUST dilose, or we wll leak memory.
        // </summary>
        // <param name="sender"></param>
        // <param name="e"></param>
        private void LstProject_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem becomes null when the list is emptied or rebound, and the previous
            // thumbnail must not stay on screen.
            SavedProjectItem selitem = (_lstProject.SelectedItem as SavedProjectItem);
            if (selitem == null)
            {
                // 12-30-2009: cleared the existing image.
                _imgThumbnail.Source = null;
                return;
            }

            // The text form is tried first, with the binary reader as fallback. Both set the image
            // only on success, so a false result from both means the image has to be cleared here.
            bool bOk = ShowXMLThumbnail(selitem.Path);
            if (!bOk)
            {
                bOk = ShowBinaryThumbnail(selitem.Path);
            }

            if (!bOk)
            {
                // 12-30-2009: cleared the existing image.
                _imgThumbnail.Source = null;
            }
        }

        #endregion

        #region ShowBinaryThumbnail
        // <summary>
        // Older .HMK files where binary.
        // </summary>
        // <param name="filePath"></param>
        // <returns></returns>
        private bool ShowBinaryThumbnail(string filePath)
        {
            // Exceptions are swallowed, so a file that cannot be read just yields false and the
            // caller clears the image.
            bool bOk = false;
            MonetEngine.MonetDocument doc = null;
            try
            {
                // Restoring the cursor is inside the try, so if opening throws, the wait cursor is
                // not reset here.
                Cursor cur = Cursor;
                this.Cursor = Cursors.Wait;

                // Copy the reference so it gets cleaned up below.
                doc = Shell.OpenCopyDocument(filePath);

                if (doc != null)
                {
                    // Get 512x512 thumbnail and save it to a stream as TIFF. That's faster that converting an px array to PNG.
                    BitmapSource bm = doc.GetFirstThumbnail(512, 512) as BitmapSource;
                    if (bm != null)
                    {
                        TiffBitmapEncoder tiffenc = new TiffBitmapEncoder();
                        tiffenc.Frames.Add(BitmapFrame.Create(bm));
                        MemoryStream tiffmemstream = new MemoryStream();
                        // Save leaves the stream positioned at its end.
                        tiffenc.Save(tiffmemstream);
                        tiffmemstream.Position = 0;

                        // Now read it back as a BitmapImage which we'll put into the image.  Why? Because
                        // BitmapSources don't allow the purging of their memory.  BitmapImages do (calling Freeze() at the end).
                        BitmapImage bmi = new BitmapImage();
                        bmi.BeginInit();
                        bmi.StreamSource = tiffmemstream;
                        bmi.EndInit();
                        // Frozen so the image can no longer change and can be shared; the data is
                        // decoded at EndInit.
                        bmi.Freeze();
                        _imgThumbnail.Source = bmi;

                        bOk = true;
                    }
                }
                this.Cursor = cur;
            }
            catch (Exception)
            {
            }

            // Runs after the catch, so the document is closed whether or not building the
            // thumbnail threw.
            if (doc != null)
            {
                // Kills off the last reference, purging the memory.
                doc.Close();
            }
            return bOk;
        }
        #endregion

        #region ShowXMLThumbnail
        // <summary>
        // We have a large .HMK file (XML) with a Base64 encoded PNG thumbnail that we decode and showW
        // </summary>
        // <param name="filePath"></param>
        // <returns></returns>
        private bool ShowXMLThumbnail(string filePath)
        {
            // Reads the whole file as text, including binary files. A file that cannot be read
            // yields false, so the caller falls back to the binary reader.
            string s;
            try { s = File.ReadAllText(filePath); }
            catch (Exception) { return false; }
            string startTag = "<stream Index=\"512\">";
            string endTag = "</stream>";
            int ndx = s.IndexOf(startTag);
            // "<= 0" also rejects a tag at position 0, which is treated the same as not found.
            if (ndx <= 0)
            {
                return false;
            }

            // Advance past the start tag.
            ndx += startTag.Length;

            // Find the closing tag.
            int nend = s.IndexOf(endTag, ndx);
            // nend is searched from after the start tag, so a match is always greater than zero
            // and only -1 fails this test.
            if (nend <= 0)
            {
                return false;
            }

            // Extract the base64 encode imaged data.
            s = s.Substring(ndx, nend - ndx);

            // Decode back to the original byte-array for PNG image.
            Base64Decoder b64dec = new Base64Decoder(s.ToCharArray());
            byte[] buff = b64dec.GetDecoded();
            // Empty or undecodable Base64 drops through to the binary reader instead of showing a
            // blank image.
            if (buff == null || buff.Length <1)
                return false;

            // Use the PNG decoder to FREAZ off a BitmapSource that we can set into the image view.
            BitmapImage bmi = new BitmapImage();

            // The stream is not disposed here; with the default cache option the bitmap decodes it
            // during EndInit.
            Stream memStreamPng = new MemoryStream(buff);
            bmi.BeginInit();
            bmi.StreamSource = memStreamPng;
            bmi.EndInit();
            bmi.Freeze();
            _imgThumbnail.Source = bmi;

            return true;
        }
        #endregion
    }

    #region SavedProjectItem
    // <summary>
    // Object to hold name+path of a .HMK file.
    // </summary>
    public class SavedProjectItem
    {
        public string Name { get; set; }
        public string Path { get; set; }
    }
    #endregion
}
