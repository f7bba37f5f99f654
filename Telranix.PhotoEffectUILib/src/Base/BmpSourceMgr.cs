/*
 * Keeps the photo editor's single working image and its undo/redo history. LoadImage decodes a
 * file and converts low-bit-depth images through a JPEG temp file. It then starts the history with
 * that original. Editors write to ActiveBitmapSource: CommitChange turns the edit into a new
 * history entry saved as PNG in the temp folder, and CancelChange rolls it back to the current
 * entry. Undo and Redo move the history cursor and reload an entry's bitmap from its file when
 * none is held in memory. SaveImage encodes the working image with an encoder picked from an
 * explicit type, the file extension or the loaded file's format.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

using System.IO;
using Telranix.PhotoEffectLibrary;
using Helper = Telranix.PhotoEffectUILib.Helper;
using CommonUtilLibrary.UI;
using System.Windows.Media.Effects;


namespace Telranix.PhotoEffectUILib.Base
{
    public sealed class BmpSourceMgr : DependencyObject
    {
        /// <summary>
        /// History of committed images with a current-item cursor; after LoadImage it holds one
        /// entry, flagged original.
        /// </summary>
        private BmpSourceCache _bmpInfoCache;
        /// <summary>
        /// Decoder type of the last loaded file, or JpegBitmapDecoder after a low-bit-depth
        /// conversion; GetEncoder falls back to it for Default, and it stays null until an image
        /// loads.
        /// </summary>
        private Type _OriginalDecoderType;

        private static object syncObject = new object();
        /// <summary>
        /// volatile together with the lock in SingletonInstance makes the double-checked creation
        /// publish a fully built instance to other threads.
        /// </summary>
        private static volatile BmpSourceMgr _singletonInstance;

        /// <summary>
        /// Defaults to null until LoadImage succeeds.
        /// </summary>
        public static readonly DependencyProperty ActiveBitmapSourceProperty = DependencyProperty.Register(
            "ActiveBitmapSource",
            typeof(BitmapSource),
            typeof(BmpSourceMgr),
            new PropertyMetadata(null));

        /// <summary>
        /// The working image that editors change; it can differ from the history's current entry
        /// until CommitChange records it or CancelChange discards it.
        /// </summary>
        public BitmapSource ActiveBitmapSource
        {
            get
            {
                return (BitmapSource)GetValue(ActiveBitmapSourceProperty);
            }

            set
            {
                SetValue(ActiveBitmapSourceProperty, value);
            }
        }

        /// <summary>
        /// Save format used by SaveImage when the extension is not consulted; Undo and Redo restore
        /// it from the entry, and CommitChange stores it in the new one.
        /// </summary>
        public ImageFormatType ImageType { get; set; }
        /// <summary>
        /// Set once in the constructor; it is empty if the folder could not be prepared.
        /// </summary>
        public string TempfileFolder { get; private set; }

        public static BmpSourceMgr SingletonInstance
        {
            get
            {
                // The first check skips the lock once the instance exists; the second, inside the
                // lock, stops two threads that both saw null from building two instances.
                if (null == _singletonInstance)
                {
                    lock (syncObject)
                    {
                        if (null == _singletonInstance)
                        {
                            _singletonInstance = new BmpSourceMgr();
                        }
                    }
                }
                return _singletonInstance;
            }
        }

        private BmpSourceMgr()
        {
            ImageType = ImageFormatType.Default;
            _OriginalDecoderType = null;
            // Must be assigned before CleanupOldFiles, which returns early unless this folder
            // exists.
            TempfileFolder = GetTempFileFolder();
            CleanupOldFiles();
            _bmpInfoCache = new BmpSourceCache();
        }

        public void Undo()
        {
            if (CanUndo())
            {
                var prevItem = _bmpInfoCache.MovePrevious();
                if (null != prevItem)
                {
                    // An entry may hold only its file name; the bitmap is then decoded again from
                    // that file, the PNG written by CommitChange or the file behind the original.
                    if (null == prevItem.BmpSource)
                    {
                        prevItem.BmpSource = LoadCachedImage(prevItem.FileName);
                    }
                    ActiveBitmapSource = prevItem.BmpSource;
                    // Keeps ImageType in step with the entry reached, so SaveImage uses the format
                    // recorded with it.
                    ImageType = prevItem.ImageType;
                }
            }

        }

        /// <summary>
        /// Return the validity of 'undo' action
        /// </summary>
        /// <returns>'undo' validity</returns>
        public bool CanUndo()
        {
            return _bmpInfoCache.CanMovePrevious();
        }

        /// <summary>
        /// Return the validity of 'redo' action
        /// </summary>
        /// <returns>'redo' validity</returns>
        public bool CanRedo()
        {
            return _bmpInfoCache.CanMoveNext();
        }

        /// <summary>
        /// Redo the previous changes on image
        /// </summary>
        public void Redo()
        {
            if (CanRedo())
            {
                var nextItem = _bmpInfoCache.MoveNext();
                if (null != nextItem)
                {
                    if (null == nextItem.BmpSource)
                    {
                        nextItem.BmpSource = LoadCachedImage(nextItem.FileName);
                    }
                    ActiveBitmapSource = nextItem.BmpSource;
                    ImageType = nextItem.ImageType;
                }
            }
        }

        /// <summary>
        /// Undo all the changes committed from editor dialog
        /// </summary>
        public void CancelChange()
        {
            // Drops any uncommitted edit by pointing the working image back at the history's
            // current entry; the history itself is not changed.
            ActiveBitmapSource = GetCurrentBitmapSource();
        }

        /// <summary>
        /// commit the changes from editor dialog
        /// </summary>
        public void CommitChange()
        {
            if (null == ActiveBitmapSource)
            {
                return;
            }

            // Reference comparison: an editor that left the same bitmap object in place adds no
            // history entry.
            if (ActiveBitmapSource == GetCurrentBitmapSource())
            {
                return;
            }

            BmpSourceInfo newBmpItem = new BmpSourceInfo();
            newBmpItem.BmpSource = ActiveBitmapSource;
            newBmpItem.IsOriginal = false;
            newBmpItem.FileName = GetTempfileName();
            newBmpItem.ImageType = ImageType;
            // The entry is added before its file is written; if the PNG save fails the error box
            // is shown, but the entry stays in history with its in-memory bitmap.
            _bmpInfoCache.AddItem(newBmpItem);
            // Always PNG, whatever ImageType is, so reloading in Undo or Redo gives back the same
            // pixels.
            SaveImageCache(newBmpItem.FileName, newBmpItem.BmpSource);
        }

        public BitmapSource GetCurrentBitmapSource()
        {
            // Dereferences CurrentItem directly, so call it only after LoadImage has put an entry
            // in the history.
            return _bmpInfoCache.CurrentItem.BmpSource;
        }

        /// <summary>
        /// Load image from specified path.
        /// </summary>
        /// <param name="imageFilePath">image path</param>
        public BitmapSource LoadCachedImage(string imageFilePath)
        {
            // A missing path or file returns null with no message; only load errors show the error
            // box.
            if (false == string.IsNullOrEmpty(imageFilePath) &&
                true == File.Exists(imageFilePath))
            {
                try
                {
                    BitmapImage img = new BitmapImage();
                    img.BeginInit();
                    img.UriSource = new Uri(imageFilePath);
                    img.EndInit();
                    // The result of MathUtility.CopyBitmapSource is returned instead of the
                    // BitmapImage, and GC.Collect forces a full collection on each load.
                    BitmapSource loadBmpSource = MathUtility.CopyBitmapSource(img);
                    img = null;
                    GC.Collect();
                    return loadBmpSource;
                }
                catch (Exception exc)
                {
                    StyleMessageBox.Show(exc.Message, Helper.StringFinder.StrDict["strPhotoPower_ProductName"], MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            return null;
        }

        public BitmapSource ConvertTransparency(BitmapSource bmpSource)
        {
            // Only Bgr32 is converted: the ColorConvertedBitmap produces Bgra32 so the result
            // carries an alpha channel, and any other format is returned unchanged.
            if (bmpSource.Format == PixelFormats.Bgr32)
            {
                ColorContext scRgb = new ColorContext(PixelFormats.Bgr32);
                ColorContext sRgb = new ColorContext(PixelFormats.Bgra32);
                ColorConvertedBitmap newBmp = new ColorConvertedBitmap(bmpSource, scRgb, sRgb, PixelFormats.Bgra32);
                bmpSource = newBmp;
            }

            return bmpSource;
        }


        /// <summary>
        /// Load image from specified path.
        /// </summary>
        /// <param name="imageFilePath">image path</param>
        public BitmapSource LoadImage(string imageFilePath)
        {
            if (false == string.IsNullOrEmpty(imageFilePath) &&
                true == File.Exists(imageFilePath))
            {
                try
                {
                    // we open the source image to retrieve the format/brightness/contrast/DPI/bit depth/palette...
                    BitmapDecoder bmpDecoder = BitmapDecoder.Create(new Uri(imageFilePath), BitmapCreateOptions.None, BitmapCacheOption.OnLoad);

                    BitmapSource loadBmpSource = ConvertTransparency(bmpDecoder.Frames[0]);
                    // Recorded so that saving with ImageFormatType.Default writes the same format
                    // the file was read in.
                    _OriginalDecoderType = bmpDecoder.GetType();
                    BmpSourceInfo newBmpItem = new BmpSourceInfo();
                    newBmpItem.FileName = imageFilePath;

                    // Convert to supporting bitmap format
                    if (loadBmpSource.Format == PixelFormats.Indexed1 
                        || loadBmpSource.Format == PixelFormats.Indexed2
                        || loadBmpSource.Format == PixelFormats.Indexed4 
                        || loadBmpSource.Format == PixelFormats.Indexed8
                        || loadBmpSource.Format.BitsPerPixel < 24)
                    {
                        // The Rgb24 pixels are written to a quality-100 JPEG temp file and decoded
                        // back. The loaded image, the entry's file name and _OriginalDecoderType
                        // (now JpegBitmapDecoder) then all refer to that JPEG.
                        JpegBitmapEncoder encoderJpeg = new JpegBitmapEncoder();
                        encoderJpeg.QualityLevel = 100;
                        FormatConvertedBitmap source = new FormatConvertedBitmap();
                        source.BeginInit();
                        source.Source = loadBmpSource;
                        source.DestinationFormat = PixelFormats.Rgb24;
                        source.EndInit();
                        encoderJpeg.Frames.Add(BitmapFrame.Create(source));
                        string filename = GetTempfileName();
                        using (FileStream stream = new FileStream(filename, FileMode.Create))
                        {
                            encoderJpeg.Save(stream);
                        }

                        BitmapDecoder newbmpDecoder = BitmapDecoder.Create(new Uri(filename), BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                        loadBmpSource = newbmpDecoder.Frames[0];
                        _OriginalDecoderType = newbmpDecoder.GetType();
                        newBmpItem.FileName = filename;
                    }

                    // Loading a new image wipes the whole history; the single new entry is marked
                    // original, so IsImageDirty reports false until a commit.
                    _bmpInfoCache.ClearAll();
                    newBmpItem.BmpSource = loadBmpSource;
                    newBmpItem.IsOriginal = true;
                    _bmpInfoCache.AddItem(newBmpItem);
                    ActiveBitmapSource = loadBmpSource;
                    GC.Collect();

                    return loadBmpSource;
                }
                catch (Exception exc)
                {
                    // Any decode, conversion or write failure shows the message and falls through
                    // to return null.
                    StyleMessageBox.Show(exc.Message, Helper.StringFinder.StrDict["strPhotoPower_ProductName"], MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            return null;
        }

        /// <summary>
        /// Whether image has been modified or not
        /// </summary>
        /// <returns>
        /// true - image dirty
        /// false - image clean
        /// </returns>
        public bool IsImageDirty()
        {
            // Dirty means the cursor is on a committed edit. Undoing back to the loaded image
            // makes it clean again, and uncommitted changes in ActiveBitmapSource do not count.
            if (null != _bmpInfoCache.CurrentItem &&
                false == _bmpInfoCache.CurrentItem.IsOriginal)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Save image file path with modification.
        /// PNG format is used in default setting.
        /// </summary>
        /// <param name="filename">save image as path.</param>
        private void SaveImageCache(string filename, BitmapSource source)
        {
            // An empty name is ignored without a message.
            if (false == string.IsNullOrEmpty(filename))
            {
                try
                {
                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                    encoder.Interlace = PngInterlaceOption.Default;
                    encoder.Frames.Add(BitmapFrame.Create(source));

                    using (var stream = new FileStream(filename, FileMode.Create))
                    {
                        encoder.Save(stream);
                    }

                }
                catch (Exception exc)
                {
                    StyleMessageBox.Show(exc.Message, Helper.StringFinder.StrDict["strPhotoPower_ProductName"], MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// It will return encoder by image type. 
        /// If image type is 'Default', return encoder by original decoder, default is JPEG.
        /// </summary>
        /// <param name="imageType">image saving type</param>
        /// <returns>
        /// expected encoder
        /// </returns>
        private BitmapEncoder GetEncoder(ImageFormatType imageType)
        {
            // An explicit type wins; Default, PDF and any other value fall through to the branches
            // keyed on the loaded file's decoder type.
            if (ImageFormatType.PNG == imageType)
            {
                PngBitmapEncoder encoderPng = new PngBitmapEncoder();
                encoderPng.Interlace = PngInterlaceOption.Default;
                return encoderPng;
            }
            else if (ImageFormatType.BMP == imageType)
            {
                BmpBitmapEncoder encoderBmp = new BmpBitmapEncoder();
                return encoderBmp;
            }
            else if (ImageFormatType.JPEG == imageType)
            {
                JpegBitmapEncoder encoderJpeg = new JpegBitmapEncoder();
                encoderJpeg.QualityLevel = 100;
                return encoderJpeg;
            }
            else if (ImageFormatType.TIFF == imageType)
            {
                TiffBitmapEncoder encoderTiff = new TiffBitmapEncoder();
                encoderTiff.Compression = TiffCompressOption.Default;
                return encoderTiff;
            }
            else if (ImageFormatType.GIF == imageType)
            {
                GifBitmapEncoder encoderGif = new GifBitmapEncoder();
                return encoderGif;
            }
            else if (ImageFormatType.WMP == imageType)
            {
                WmpBitmapEncoder encoderWmp = new WmpBitmapEncoder();
                return encoderWmp;
            }
            // Save by original encoder
            else if (null == _OriginalDecoderType)
            {
                // Return defualt JPEG encoder
                JpegBitmapEncoder encoderJpeg = new JpegBitmapEncoder();
                encoderJpeg.QualityLevel = 100;
                return encoderJpeg;
            }
            else if (_OriginalDecoderType.Equals(typeof(BmpBitmapDecoder)))
            {
                BmpBitmapEncoder encoderBmp = new BmpBitmapEncoder();
                return encoderBmp;
            }
            else if (_OriginalDecoderType.Equals(typeof(JpegBitmapDecoder)))
            {
                JpegBitmapEncoder encoderJpeg = new JpegBitmapEncoder();
                encoderJpeg.QualityLevel = 100;
                return encoderJpeg;
            }
            else if (_OriginalDecoderType.Equals(typeof(PngBitmapDecoder)))
            {
                PngBitmapEncoder encoderPng = new PngBitmapEncoder();
                encoderPng.Interlace = PngInterlaceOption.Default;
                return encoderPng;
            }
            else if (_OriginalDecoderType.Equals(typeof(GifBitmapDecoder)))
            {
                GifBitmapEncoder encoderGif = new GifBitmapEncoder();
                return encoderGif;
            }
            else if (_OriginalDecoderType.Equals(typeof(TiffBitmapDecoder)))
            {
                TiffBitmapEncoder encoderTiff = new TiffBitmapEncoder();
                encoderTiff.Compression = TiffCompressOption.Default;
                return encoderTiff;
            }
            else if (_OriginalDecoderType.Equals(typeof(WmpBitmapDecoder)))
            {
                WmpBitmapEncoder encoderWmp = new WmpBitmapEncoder();
                return encoderWmp;
            }

            // Return defualt JPEG encoder
            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
            encoder.QualityLevel = 100;
            return encoder;
        }
        
        /// <summary>
        /// Save modified image into specified file path.
        /// </summary>
        /// <param name="filename">image path</param>
        public void SaveImage(string filename, bool bUseFileExtension)
        {
            if (false == string.IsNullOrEmpty(filename))
            {
                try
                {
                    // ImageType is used unless the caller asks for the extension; an unrecognised
                    // extension gives Default, which then follows the loaded file's format.
                    ImageFormatType saveType = ImageType;
                    if (bUseFileExtension == true)
                    {
                        saveType = GetImageTypeFromExtension(filename);
                    }
                    BitmapEncoder encoder = GetEncoder(saveType);
                    // Saves the working image, including edits not yet committed to history;
                    // FileMode.Create overwrites an existing file.
                    encoder.Frames.Add(BitmapFrame.Create(ActiveBitmapSource));
                    
                    using (var stream = new FileStream(filename, FileMode.Create))
                    {
                        encoder.Save(stream);
                    }

                }
                catch (Exception exc)
                {
                    StyleMessageBox.Show(exc.Message, Helper.StringFinder.StrDict["strPhotoPower_ProductName"], MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Get image type from filename
        /// </summary>
        /// <param name="filename">image filename</param>
        /// <returns>valid image type.</returns>
        private ImageFormatType GetImageTypeFromExtension(string filename)
        {
            ImageFormatType type = ImageFormatType.Default;
            string ext = System.IO.Path.GetExtension(filename);
            // ToLower makes the match case-insensitive: "photo.JPEG" gives JPEG, and a name
            // without an extension gives "" and so Default.
            switch (ext.ToLower())
            {
                case ".bmp":
                    {
                        return ImageFormatType.BMP;
                    }
                case ".jpg":
                case ".jpeg":
                case ".jpe":
                case ".jfif":
                    {
                        return ImageFormatType.JPEG;
                    }
                case ".tif":
                case ".tiff":
                    {
                        return ImageFormatType.TIFF;
                    }
                case ".png":
                    {
                        return ImageFormatType.PNG;
                    }
                case ".gif":
                    {
                        return ImageFormatType.GIF;
                    }
                case ".wmp":
                    {
                        return ImageFormatType.WMP;
                    }
                case ".pdf":
                    {
                        return ImageFormatType.PDF;
                    }
            }

            return type;
        }

        /// <summary>
        /// Return a temp file name for exclusive use.
        /// </summary>
        public string GetTempfileName()
        {
            // A new GUID per call gives each history file its own name; the .tmp suffix is what
            // CleanupOldFiles matches. With an empty TempfileFolder the result is a bare relative
            // file name.
            string name = Guid.NewGuid().ToString();
            return System.IO.Path.Combine(TempfileFolder, name) + ".tmp";
        }

        /// <summary>
        /// return a temp folder for current application.
        /// It will try to create folder if not exist.
        /// </summary>
        /// <returns>valid path for temp folder</returns>
        public static string GetTempFileFolder()
        {
            try
            {
                // Falls back to the system temp path when the local application data folder does
                // not exist, then appends a fixed subfolder.
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                if (false == Directory.Exists(folder))
                {
                    folder = System.IO.Path.GetTempPath();
                }
                folder += @"\Telranix North America\PhotoEditor";
                // CreateDirectory does nothing when the folder already exists, so every call can
                // run it.
                Directory.CreateDirectory(folder);
                return folder;
            }
            catch (Exception exc)
            {
                StyleMessageBox.Show(exc.Message, Helper.StringFinder.StrDict["strPhotoPower_ProductName"], MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // Reached only after the error box has been shown.
            return String.Empty;
        }

        /// <summary>
        /// Cleanup old file in temp folder
        /// </summary>
        private void CleanupOldFiles()
        {
            // GetTempFileFolder runs again here, creating the folder if needed and showing its own
            // error box on failure.
            string basefolder = BmpSourceMgr.GetTempFileFolder();
            if (false == Directory.Exists(TempfileFolder))
            {
                return;
            }

            // Errors here, for example a file still in use, are swallowed, so a failed cleanup
            // does not abort construction.
            try
            {
                // Delelte all files exceeding 1 day
                DirectoryInfo info = new DirectoryInfo(basefolder);
                // Only top-level .tmp files, the names GetTempfileName produces.
                FileInfo[] infos = info.GetFiles("*.tmp", SearchOption.TopDirectoryOnly);
                foreach (var fileInfo in infos)
                {
                    TimeSpan span = DateTime.Now - fileInfo.LastWriteTime;
                    // TimeSpan.Days counts whole days: a file written 23 hours ago (Days 0) is
                    // kept, and one written 25 hours ago (Days 1) is deleted.
                    if (0 < span.Days)
                    {
                        fileInfo.Delete();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
