using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using AexReader;
using BrowserUtil;
using ContentManagement.DataModel;
using ContentManagement.Interface;
using Telranix.PrintArtist.InterOp;

namespace AlreVio
{
    /// <summary>
    /// An item of the layout, blank layout or graphic catalogue. Its file lives in the installed
    /// archive of its category when its record is there, else (an item a catalogue update added)
    /// it is downloaded from the content service into the local cache (CachedImagePath);
    /// LaxAexPath and Index name the one it lives in. Its thumbnail is cached in the thumbnail
    /// folder. The asynchronous download is in ZenmezoContent.Download.cs.
    /// </summary>
    public partial class ZenmezoContent : Content, IEsdContent, IDownloadableThumbnail, IFavoriteSupport, ILockSupport, IMatchSupport, INotifyPropertyChanged
    {
        private const int NotLookedUp = -2;

        private string _relativePath;
        private string _laxAexPath;
        private int? _index;
        private int _archiveIndex = NotLookedUp;
        private string _cachedThumbnailPath;
        private ImageSource _thumbnail;
        private int _downloadPercentage;

        #region Catalogue

        /// <summary>
        /// Taken from the catalogue the item was loaded into: a graphic or a blank layout when it
        /// sits under that root, a layout otherwise.
        /// </summary>
        public ZenmezoContentType ContentType
        {
            get
            {
                IStorageCategory root = StorageParent != null ? StorageParent.GetRootStorageCategory() : null;
                if (root != null && root == ContentRoot.GraphicRoot)
                    return ZenmezoContentType.Graphic;
                if (root != null && root == ContentRoot.BlankRoot)
                    return ZenmezoContentType.BlankLayout;
                return ZenmezoContentType.Layout;
            }
        }

        /// <summary>
        /// The category folders below the catalogue root, e.g. "Birthday\General\Anyone"; the
        /// root's own name is left out.
        /// </summary>
        public string CategoryPath
        {
            get
            {
                string path = string.Empty;
                IStorageCategory category = StorageParent;
                while (category != null && category.StorageParent != null)
                {
                    path = string.IsNullOrEmpty(path) ? category.Name : category.Name + @"\" + path;
                    category = category.StorageParent;
                }
                return path;
            }
        }

        /// <summary>
        /// The folder of the catalogue on the content service and in the installation, ending in
        /// a backslash (the same folders the catalogue databases come from).
        /// </summary>
        private string ContentFolder
        {
            get
            {
                switch (ContentType)
                {
                    case ZenmezoContentType.Graphic:
                        return @"Graphics\";
                    case ZenmezoContentType.BlankLayout:
                        return @"Layouts - Blanks\" + ConfigReader.LocaleString + @"\";
                    default:
                        return @"Layouts\" + ConfigReader.LocaleString + @"\";
                }
            }
        }

        #endregion

        #region ILaxAexContent Members

        public string RelativePath
        {
            get
            {
                if (_relativePath == null)
                {
                    _relativePath = ContentFolder + CategoryPath + @"\" + Name;
                }
                return _relativePath;
            }
            set
            {
                _relativePath = value;
            }
        }

        /// <summary>
        /// The installed archive of the item's category when its record is there, else its
        /// downloaded file.
        /// </summary>
        public string LaxAexPath
        {
            get
            {
                if (_laxAexPath != null)
                    return _laxAexPath;
                return ArchiveIndex >= 0 ? ArchivePath : CachedImagePath;
            }
            set
            {
                _laxAexPath = value;
            }
        }

        /// <summary>
        /// The item's record in the archive; the catalogue's IndexID (the item's position in its
        /// category) when it is not there.
        /// </summary>
        public int Index
        {
            get
            {
                if (_index.HasValue)
                    return _index.Value;
                return ArchiveIndex >= 0 ? ArchiveIndex : IndexID;
            }
            set
            {
                _index = value;
            }
        }

        /// <summary>
        /// The installed archive of the item's category: the category path under the installation
        /// root, with ".aex" for graphics and ".lax" for layouts.
        /// </summary>
        private string ArchivePath
        {
            get
            {
                string root = ConfigReader.GetConfigValue(ConfigReader.RootKey) as string;
                string ext = ContentType == ZenmezoContentType.Graphic ? ".aex" : ".lax";
                return Path.Combine(root ?? string.Empty, ContentFolder + CategoryPath + ext);
            }
        }

        /// <summary>
        /// The index of the record named as the item in the installed archive, looked up once;
        /// -1 when the archive is missing or does not hold the item.
        /// </summary>
        private int ArchiveIndex
        {
            get
            {
                if (_archiveIndex == NotLookedUp)
                {
                    int index = -1;
                    if (File.Exists(ArchivePath))
                    {
                        ImageRecord record = AexProcessor.GetImageRecordList(ArchivePath).Find(r => string.Equals(r.Name, Name, StringComparison.OrdinalIgnoreCase));
                        if (record != null)
                            index = record.Index;
                    }
                    _archiveIndex = index;
                }
                return _archiveIndex;
            }
        }

        #endregion

        #region IEsdContent Members

        public int DownloadSize { get; set; }

        public int DownloadPercentage
        {
            get
            {
                return _downloadPercentage;
            }
            set
            {
                _downloadPercentage = value;
                OnPropertyChanged("DownloadPercentage");
            }
        }

        /// <summary>
        /// Ready when its record is in the installed archive or it was downloaded before.
        /// </summary>
        public bool IsReady
        {
            get
            {
                return ArchiveIndex >= 0 || File.Exists(CachedImagePath);
            }
        }

        /// <summary>
        /// The downloaded copy: graphics in the shared graphics folder, layouts in the layouts
        /// folder of the locale, blank layouts in the content tree, each under its category path.
        /// </summary>
        public string CachedImagePath
        {
            get
            {
                string folder;
                switch (ContentType)
                {
                    case ZenmezoContentType.Graphic:
                        folder = ConfigReader.GetAppDataGraphicFolder();
                        break;
                    case ZenmezoContentType.BlankLayout:
                        folder = ConfigReader.GetContentTreeSubFolder("Layouts - Blanks");
                        break;
                    default:
                        folder = ConfigReader.GetAppDataLayoutsLocaleFolder();
                        break;
                }
                return Path.Combine(Path.Combine(folder, CategoryPath), Name);
            }
        }

        /// <summary>
        /// Fetches the item from the content service (primary, then secondary) into the cache,
        /// by its relative path. Returns whether the item is ready afterwards.
        /// </summary>
        public bool Download()
        {
            if (IsReady)
                return true;

            if (FetchFile(RelativePath, CachedImagePath))
                DownloadPercentage = 100;
            return IsReady;
        }

        /// <summary>
        /// Extracts the record from the installed archive, or copies the downloaded file.
        /// </summary>
        public void CopyContent(string copyToPath)
        {
            if (ArchiveIndex < 0 && File.Exists(CachedImagePath))
            {
                File.Copy(CachedImagePath, copyToPath, true);
            }
            else if (ArchiveIndex < 0 || !AexProcessor.ExtractImage(ArchivePath, ArchiveIndex, copyToPath))
            {
                throw new FileNotFoundException(App.StrDict["strContentNotFound"], RelativePath);
            }
        }

        #endregion

        #region IDownloadableThumbnail Members

        /// <summary>
        /// Cached once the image is in memory or its file is in the thumbnail folder.
        /// </summary>
        public bool IsThumbnailCached
        {
            get
            {
                return _thumbnail != null || File.Exists(CachedThumbnailPath);
            }
        }

        /// <summary>
        /// One flat file per item in the thumbnail folder, named after the relative path; the
        /// folder is created whenever it is missing (also after the cache was cleared) so the
        /// processors can write the file.
        /// </summary>
        public string CachedThumbnailPath
        {
            get
            {
                if (_cachedThumbnailPath == null)
                {
                    _cachedThumbnailPath = Path.Combine(ConfigReader.GetAppDataThumbnailFolder(), RelativePath.Replace('\\', '_').Replace('/', '_') + ".thumb");
                }
                Directory.CreateDirectory(Path.GetDirectoryName(_cachedThumbnailPath));
                return _cachedThumbnailPath;
            }
            set
            {
                _cachedThumbnailPath = value;
            }
        }

        /// <summary>
        /// A thumbnail cached on disk by an earlier run is read on first use.
        /// </summary>
        public ImageSource Thumbnail
        {
            get
            {
                if (_thumbnail == null && File.Exists(CachedThumbnailPath))
                {
                    try
                    {
                        _thumbnail = CreateImage(File.ReadAllBytes(CachedThumbnailPath));
                    }
                    catch (Exception)
                    {
                        // A damaged file is fetched again by the processors.
                        File.Delete(CachedThumbnailPath);
                    }
                }
                return _thumbnail;
            }
            set
            {
                _thumbnail = value;
                OnPropertyChanged("Thumbnail");
            }
        }

        public bool IsDownloading { get; set; }

        public byte FailedCount { get; set; }

        /// <summary>
        /// Called from the processors' threads: the image is frozen so the UI thread can draw it.
        /// Data that is no image counts as a failed try.
        /// </summary>
        public void SignalThumbnailReady(byte[] data)
        {
            try
            {
                Thumbnail = CreateImage(data);
            }
            catch (Exception)
            {
                FailedCount++;
            }
        }

        private static ImageSource CreateImage(byte[] data)
        {
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.StreamSource = new MemoryStream(data);
            image.EndInit();
            image.Freeze();
            return image;
        }

        #endregion

        #region IFavoriteSupport Members

        public bool IsFavorite { get; set; }

        /// <summary>
        /// Writes IsFavorite to the catalogue the item was loaded from.
        /// </summary>
        public void UpdateDbPropIsFavorite()
        {
            DbAccessor.UpdateIsFavorite(ID, IsFavorite, GetRootStorageCategory());
        }

        #endregion

        #region ILockSupport / IMatchSupport Members

        /// <summary>
        /// Set by ContentRoot for items the trial or the installed card packs don't include.
        /// </summary>
        public bool IsLocked { get; set; }

        public bool Envelope { get; set; }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));
        }

        #endregion

        /// <summary>
        /// The item name without the file extension, as the browser shows it.
        /// </summary>
        public override string UIName
        {
            get
            {
                return Path.GetFileNameWithoutExtension(Name);
            }
            set
            {
                base.UIName = value;
            }
        }

        public override string ToString()
        {
            return UIName;
        }
    }
}
