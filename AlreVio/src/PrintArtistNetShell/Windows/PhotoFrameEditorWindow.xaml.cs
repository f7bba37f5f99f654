/*
 * Modal WPF dialog for framing a photo, built around a MonetPhotoFramePreview that the caller must
 * pass to SetPreviewControl before the window loads. Toolbar handlers forward image acquisition,
 * movement, rotation and scaling to that preview, then refresh whether the photo-editing controls
 * are shown. The PhotoPower button round-trips the photo through a temporary file and a separate
 * editor window. OK and Cancel only set DialogResult; after ShowDialog returns, the caller reads
 * the framed image from SavePhotoFrameResult.
 */
using Telranix.PrintArtist.InterOp;
using AlreVio.ZenmezoUserExperience;
using Microsoft.Win32;
using MonetEngine;
using PrintArtistNetShell;
using PrintArtistNetShell.Properties;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using WpfPhotoEditor;
using WpfPhotoEditor.UserExperience;

namespace PrintArtistNetShell.Windows
{
    public partial class PhotoFrameEditorWindow : Window
    {
        /// <summary>
        /// Set only by SetPreviewControl. Most handlers use it without a null check; only the scale
        /// handler guards against null.
        /// </summary>
        private MonetPhotoFramePreview _thePreview;

        public PhotoFrameEditorWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SetEditPhotoGridVisibility();
        }

        private void SetEditPhotoGridVisibility()
        {
            bool isValid = _thePreview.IsPhotoValid();

            // Hidden keeps the grid's layout space reserved, so the surrounding layout does not
            // shift when a photo appears or goes away.
            _gridEditPhoto.Visibility = isValid ? Visibility.Visible : Visibility.Hidden;
        }

        public void SetPreviewControl(MonetPhotoFramePreview view)
        {
            _thePreview = view;
            _previewHolder.Content = view;
        }

        /// <summary>
        /// Writes the framed result to a new temporary file and returns its path, or an empty
        /// string when the preview reports failure; the caller takes over the returned file.
        /// </summary>
        public string SavePhotoFrameResult()
        {
            string path = "";
            string tempPath = System.IO.Path.GetTempFileName();
            bool saved = _thePreview.SaveResult(tempPath);
            if (saved)
            {
                path = tempPath;
            }

            return path;
        }

        /// <summary>
        /// Works like SavePhotoFrameResult but exports only the photo, as input for the editor
        /// window.
        /// </summary>
        private string SavePhotoFramePhoto()
        {
            string path = "";
            string tempPath = System.IO.Path.GetTempFileName();
            bool saved = _thePreview.SavePhoto(tempPath);
            if (saved)
            {
                path = tempPath;
            }
            return path;
        }

        private void OnAcquireImageFromTwain(object sender, RoutedEventArgs e)
        {
            _thePreview.AcquireImageFromTwain();
            // Acquisition may fail or be cancelled, so visibility is recomputed from the preview
            // rather than assumed.
            SetEditPhotoGridVisibility();
        }

        private void OnAcquireImageFromFile(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ofdlg = new OpenFileDialog();
            ofdlg.CheckFileExists = true;
            ofdlg.CheckPathExists = true;
            ofdlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // Filter entries come in description|pattern pairs, with the combined pattern first;
            // each appended piece starts with a bar to continue the sequence.
            ofdlg.Filter = "All Supported Photo Files(*.bmp;*.dib;*.jpg;*.jpeg;*.tif;*.tiff;*.gif;*.pcx;*.png;*.tga)|*.bmp;*.dib;*.jpg;*.jpeg;*.tif;*.tiff;*.gif;*.pcx;*.png;*.tga";
            ofdlg.Filter += "|Bitmap files(*.bmp;*.dib)|*.bmp;*.dib|JPEG files(*.jpg;*.jpeg)|*.jpg;*.jpeg|TIFF files(*.tif;*.tiff)|*.tif;*.tiff";
            ofdlg.Filter += "|GIF files(*.gif)|*.gif|PCX files(*.pcx)|*.pcx|PNG files(*.png)|*.png|TGA files(*.tga)|*.tga";

            // Starts in the last folder a photo was taken from, or in My Pictures when none is
            // remembered.
            if (string.IsNullOrEmpty(Settings.Default.PicturePath))
            {
                ofdlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            }
            else
            {
                ofdlg.InitialDirectory = Settings.Default.PicturePath;
            }

            if ((bool)ofdlg.ShowDialog())
            {
                Settings.Default.PicturePath = Path.GetDirectoryName(ofdlg.FileName);
                _thePreview.AcquireImageFromFile(ofdlg.FileName);
                SetEditPhotoGridVisibility();
            }
        }

        private void OnAcquireImageFromClipboard(object sender, RoutedEventArgs e)
        {
            _thePreview.AcquireImageFromClipboard();
            SetEditPhotoGridVisibility();
        }

        /// <summary>
        /// Relays usage events from the photo editor to the experience log, but only while logging
        /// is enabled; the arguments are cast to UEEventArgs.
        /// </summary>
        private void PhotoEditor_UELogNotify(object sender, RoutedEventArgs e)
        {
            UEEventArgs args = (UEEventArgs)e;
            if (ZENMEZOUserExperience.IsEnabled)
            {
                ZENMEZOUserExperience.Log(ZenmezoUeEventType.Command, (ZenmezoUeEvent)args.EventId, args.EventMessage);
            }
        }

        private void OnPhotoPower(object sender, RoutedEventArgs e)
        {
            string sourceFile = SavePhotoFramePhoto();
            if (ConfigReader.IsPhotoPowerEnabled)
            {
                PhotoEditWindow editor = new PhotoEditWindow(PhotoEditorMode.SingleImage, "ZENMEZO2012", ConfigReader.LocaleString);
                editor.Owner = this;
                editor.UELogNotify += new RoutedEventHandler(PhotoEditor_UELogNotify);
                editor.ImageFilename = sourceFile;
                if ((bool)editor.ShowDialog())
                {
                    // The edited image is read back from the same temporary path handed to the
                    // editor, and then that file is deleted.
                    string outputFile = sourceFile;
                    _thePreview.AcquireImageFromFile(outputFile);
                    File.Delete(outputFile);
                }
                // A new delegate for the same method and target compares equal, so this detaches
                // the handler added above.
                editor.UELogNotify -= new RoutedEventHandler(PhotoEditor_UELogNotify);
            }
        }

        private void OnPhotoScale_Changed(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (_thePreview != null)
            {
                // The slider value goes straight to the preview as its scale.
                _thePreview.SetPhotoScale(_sliderPhotoScale.Value);
            }
        }

        /// <summary>
        /// Each move and rotate handler forwards one step to the preview, which decides the step
        /// and angle sizes.
        /// </summary>
        private void OnMoveLeft(object sender, RoutedEventArgs e)
        {
            _thePreview.MoveLeft();
        }

        private void OnMoveUp(object sender, RoutedEventArgs e)
        {
            _thePreview.MoveUp();
        }

        private void OnMoveRight(object sender, RoutedEventArgs e)
        {
            _thePreview.MoveRight();
        }

        private void OnMoveDown(object sender, RoutedEventArgs e)
        {
            _thePreview.MoveDown();
        }

        private void OnRotateLeftSmall(object sender, RoutedEventArgs e)
        {
            _thePreview.RotateCCWSmall();
        }

        private void OnRotateLeftLarge(object sender, RoutedEventArgs e)
        {
            _thePreview.RotateCCWLarge();
        }

        private void OnRotateRightSmall(object sender, RoutedEventArgs e)
        {
            _thePreview.RotateCWSmall();
        }

        private void OnRotateRightLarge(object sender, RoutedEventArgs e)
        {
            _thePreview.RotateCWLarge();
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the modal window and becomes the value that ShowDialog
            // returns.
            DialogResult = true;
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
