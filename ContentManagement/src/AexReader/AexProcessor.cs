// Stand-in for the program's archive reader: the native .lax/.aex archive format is not read here. The content
// archives are read as a ZIP layout of this reader's own (see AexProcessor below); the archives shipped under
// AlreVio/src/AlreVio/Content are written in it.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace AexReader
{
    /// <summary>
    /// One image record of a .lax (layouts) or .aex (graphics) archive.
    /// </summary>
    public class ImageRecord
    {
        public string Name { get; set; }
        public int Index { get; set; }
        public long SizeInBytes { get; set; }
    }

    /// <summary>
    /// Reads the program's .lax/.aex content archives. The archive is read as a ZIP container:
    /// - every entry under "images/" is one image record, indexed 0, 1, 2, ... in archive order,
    ///   named by the rest of the entry name;
    /// - an image entry whose name ends in ".zlib" holds its data zlib-compressed (the record is
    ///   "zipped"); the suffix is not part of the record name;
    /// - "thumbnails/1/&lt;record name&gt;" and "thumbnails/2/&lt;record name&gt;" hold the record's
    ///   thumbnail at quality 1 (small) and 2 (full).
    /// SizeInBytes is the size of the record's data as stored.
    /// </summary>
    public static class AexProcessor
    {
        private const string ImageFolder = "images/";
        private const string ThumbnailFolder = "thumbnails/";
        private const string ZippedSuffix = ".zlib";

        private class Record
        {
            public ImageRecord Info;
            public bool IsZipped;
            public ZipArchiveEntry Entry;
        }

        private static List<Record> ReadRecords(ZipArchive archive)
        {
            List<Record> records = new List<Record>();
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                string full = entry.FullName.Replace('\\', '/');
                if (!full.StartsWith(ImageFolder, StringComparison.OrdinalIgnoreCase) || full.Length == ImageFolder.Length)
                    continue;
                string name = full.Substring(ImageFolder.Length);
                bool zipped = name.EndsWith(ZippedSuffix, StringComparison.OrdinalIgnoreCase);
                if (zipped)
                    name = name.Substring(0, name.Length - ZippedSuffix.Length);
                records.Add(new Record
                {
                    Info = new ImageRecord { Name = name, Index = records.Count, SizeInBytes = entry.Length },
                    IsZipped = zipped,
                    Entry = entry
                });
            }
            return records;
        }

        private static byte[] ReadAll(ZipArchiveEntry entry)
        {
            using (Stream s = entry.Open())
            using (MemoryStream m = new MemoryStream())
            {
                s.CopyTo(m);
                return m.ToArray();
            }
        }

        private static ZipArchiveEntry FindThumbnail(ZipArchive archive, string name, int quality)
        {
            string wanted = ThumbnailFolder + quality + "/" + name;
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                if (string.Equals(entry.FullName.Replace('\\', '/'), wanted, StringComparison.OrdinalIgnoreCase))
                    return entry;
            }
            return null;
        }

        public static List<ImageRecord> GetImageRecordList(string path)
        {
            using (ZipArchive archive = ZipFile.OpenRead(path))
            {
                return ReadRecords(archive).ConvertAll(r => r.Info);
            }
        }

        public static Dictionary<int, string> GetImageIDAndName(string path)
        {
            Dictionary<int, string> result = new Dictionary<int, string>();
            foreach (ImageRecord record in GetImageRecordList(path))
                result.Add(record.Index, record.Name);
            return result;
        }

        /// <summary>
        /// Hands every image record to dump as (name, is zipped, data as stored).
        /// </summary>
        public static void ExtractAllImages(string path, Func<string, bool, byte[], bool> dump)
        {
            using (ZipArchive archive = ZipFile.OpenRead(path))
            {
                foreach (Record r in ReadRecords(archive))
                    dump(r.Info.Name, r.IsZipped, ReadAll(r.Entry));
            }
        }

        /// <summary>
        /// Hands every record's full-quality thumbnail (quality 2, else 1) to dump as (record name,
        /// false, data). Records without a thumbnail are passed over.
        /// </summary>
        public static void ExtractAllThumbnails(string path, Func<string, bool, byte[], bool> dump)
        {
            using (ZipArchive archive = ZipFile.OpenRead(path))
            {
                foreach (Record r in ReadRecords(archive))
                {
                    ZipArchiveEntry thumb = FindThumbnail(archive, r.Info.Name, 2) ?? FindThumbnail(archive, r.Info.Name, 1);
                    if (thumb != null)
                        dump(r.Info.Name, false, ReadAll(thumb));
                }
            }
        }

        /// <summary>
        /// Writes record index, inflated when zipped, to destFile. Returns false when the archive
        /// can't be read, the record is not there or its data is damaged.
        /// </summary>
        public static bool ExtractImage(string path, int index, string destFile)
        {
            try
            {
                using (ZipArchive archive = ZipFile.OpenRead(path))
                {
                    Record r = ReadRecords(archive).Find(x => x.Info.Index == index);
                    if (r == null)
                        return false;
                    byte[] data = ReadAll(r.Entry);
                    if (r.IsZipped)
                        return zlib.ZlibHelper.UnCompressData(data, destFile);
                    File.WriteAllBytes(destFile, data);
                    return true;
                }
            }
            catch (IOException)
            {
                return false;
            }
            catch (InvalidDataException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// The thumbnail of record index at quality 1 or 2, or null when there is none.
        /// </summary>
        public static byte[] ExtractThumbnailData(string path, int index, int quality)
        {
            using (ZipArchive archive = ZipFile.OpenRead(path))
            {
                Record r = ReadRecords(archive).Find(x => x.Info.Index == index);
                if (r == null)
                    return null;
                ZipArchiveEntry thumb = FindThumbnail(archive, r.Info.Name, quality);
                return thumb == null ? null : ReadAll(thumb);
            }
        }
    }
}
