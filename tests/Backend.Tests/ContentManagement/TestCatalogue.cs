using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using ContentManagement.BuildDatabase;
using ContentManagement.BuildDatabase.Source;
using ContentManagement.DataModel;
using ContentManagement.Interface;

namespace Backend.Tests.ContentManagement
{
    // The content classes the main program would give through its IContentFactory.
    public class LayoutItem : Content, IFavoriteSupport, IEsdContent
    {
        public bool IsFavorite { get; set; }
        public void UpdateDbPropIsFavorite() { }
        public string RelativePath { get; set; }
        public string LaxAexPath { get; set; }
        public int Index { get; set; }
        public int DownloadSize { get; set; }
        public int DownloadPercentage { get; set; }
        public bool IsReady { get { return true; } }
        public bool Download() { return true; }
        public string CachedImagePath { get { return null; } }
        public void CopyContent(string copyToPath) { }
    }

    public class QuoteItem : Content, IQuoteSupport
    {
        public IList<string> Sections { get { return Name.Split(new[] { @"\011" }, StringSplitOptions.None); } }
    }

    public class Factory<T> : IContentFactory where T : IContent, new()
    {
        public IStorageCategory CreateCategory() { return new StorageCategory(); }
        public IContent CreateContent() { return new T(); }
        public IKeywordSet CreateKeywordSet(string dbData) { return new KeywordSet(dbData); }
    }

    /// <summary>A temporary folder with helpers to lay out content archives and catalogues in it.</summary>
    public sealed class TempFolder : IDisposable
    {
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cm-" + Guid.NewGuid().ToString("N"));

        public TempFolder() { Directory.CreateDirectory(Path); }

        public string this[string relative] { get { return System.IO.Path.Combine(Path, relative); } }

        /// <summary>Writes a .lax/.aex archive: (record name, data, zipped) in order, each with both thumbnails.</summary>
        public string Archive(string relative, params (string name, byte[] data, bool zipped)[] records)
        {
            string file = this[relative];
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
            {
                foreach (var r in records)
                    Put(zip, "images/" + r.name + (r.zipped ? ".zlib" : ""), r.zipped ? Zlib(r.data) : r.data);
                foreach (var r in records)
                {
                    Put(zip, "thumbnails/1/" + r.name, new byte[] { 1 });
                    Put(zip, "thumbnails/2/" + r.name, new byte[] { 2, 2 });
                }
            }
            return file;
        }

        private static void Put(ZipArchive zip, string name, byte[] data)
        {
            using (Stream s = zip.CreateEntry(name).Open())
                s.Write(data, 0, data.Length);
        }

        public byte[] Zlib(byte[] data)
        {
            string src = this[Guid.NewGuid().ToString("N")], dst = src + ".z";
            File.WriteAllBytes(src, data);
            zlib.ZlibHelper.CompressFile(src, dst);
            return File.ReadAllBytes(dst);
        }

        public void Dispose()
        {
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }

    public static class Catalogue
    {
        /// <summary>
        /// Turns a content source tree into the storage tree the builder writes, as the main program
        /// does with its content classes; keywords are given per content name.
        /// </summary>
        public static StorageCategory FromSource(ICategorySource source, Dictionary<string, List<int>> keywords = null)
        {
            StorageCategory cat = new StorageCategory { Name = source.Name };
            foreach (ICategorySource child in source.GetCategoryChildren())
            {
                StorageCategory c = FromSource(child, keywords);
                c.StorageParent = cat;
                cat.StorageCategoryChildren.Add(c);
            }
            foreach (IContentSource content in source.GetContentChildren())
            {
                List<int> ids;
                cat.ContentChildren.Add(new LayoutItem
                {
                    Name = content.Name,
                    StorageParent = cat,
                    Index = content.Index,
                    DownloadSize = content.SizeInBytes,
                    KeywordSet = new KeywordSet(keywords != null && keywords.TryGetValue(content.Name, out ids) ? ids : new List<int>())
                });
            }
            return cat;
        }

        /// <summary>A layout catalogue: root / Cards / Birthday (the given items) and root / Empty.</summary>
        public static string BuildLayoutDb(TempFolder tmp, string dbName, Dictionary<string, int> keywords, params (string name, int[] ids)[] items)
        {
            StorageCategory root = new StorageCategory { Name = "Layout" };
            StorageCategory cards = new StorageCategory { Name = "Cards", StorageParent = root };
            StorageCategory birthday = new StorageCategory { Name = "Birthday", StorageParent = cards };
            root.StorageCategoryChildren.Add(cards);
            root.StorageCategoryChildren.Add(new StorageCategory { Name = "Empty", StorageParent = root });
            cards.StorageCategoryChildren.Add(birthday);
            foreach (var item in items)
                birthday.ContentChildren.Add(new LayoutItem { Name = item.name, StorageParent = birthday, DownloadSize = 100, KeywordSet = new KeywordSet(new List<int>(item.ids)) });
            string db = tmp[dbName];
            new BuildLayoutDbFromCategory(db).Build(root, keywords);
            return db;
        }

        public static IStorageCategory Child(this IStorageCategory cat, string name)
        {
            foreach (IStorageCategory c in cat.StorageCategoryChildren)
                if (c.Name == name)
                    return c;
            return null;
        }
    }
}
