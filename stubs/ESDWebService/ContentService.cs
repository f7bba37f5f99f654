// Stand-in for the content web service (ESDWebService.asmx, SOAP namespace http://tempuri.org/) that the main
// program downloads catalogues, card packs, layouts, graphics and thumbnails from. The real server can't be had;
// this one serves the files of one folder. Paths are relative to that folder, with '\' or '/' as separator:
//   Layouts\<locale>\Layout.cti, Layouts\<locale>\CardPacks\pack.lst, Graphics\Graphic.cti  (zlib-packed updates)
//   Layouts\<locale>\<item path>, Graphics\<item path>                                      (content items)
//   <item path>.thumb                                                                        (thumbnails)
//   <layout path>.graphics                                      (the graphics a layout uses, one path a line)
// The product id and product line the program sends are not used: the folder holds one product.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace ESDWebService
{
    /// <summary>
    /// The service's operations over the served folder.
    /// </summary>
    public class ContentService
    {
        public const string ThumbnailExtension = ".thumb";
        public const string LayoutGraphicsExtension = ".graphics";

        private readonly string _root;

        public ContentService(string root)
        {
            _root = Path.GetFullPath(root);
        }

        public string Root
        {
            get { return _root; }
        }

        /// <summary>
        /// Maps a path sent by the program to a file under the root; null when it would leave the root.
        /// </summary>
        public string MapPath(string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath))
                return null;
            string rel = relativePath.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar)
                .TrimStart(Path.DirectorySeparatorChar);
            string full = Path.GetFullPath(Path.Combine(_root, rel));
            if (!full.StartsWith(_root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.Ordinal))
                return null;
            if (File.Exists(full))
                return full;
            // The program's paths may differ in case from the files here.
            return FindIgnoringCase(rel);
        }

        private string FindIgnoringCase(string rel)
        {
            string dir = _root;
            string[] parts = rel.Split(Path.DirectorySeparatorChar, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length; i++)
            {
                if (!Directory.Exists(dir))
                    return null;
                bool last = i == parts.Length - 1;
                string[] entries = last ? Directory.GetFiles(dir) : Directory.GetDirectories(dir);
                string match = entries.FirstOrDefault(e => string.Equals(Path.GetFileName(e), parts[i], StringComparison.OrdinalIgnoreCase));
                if (match == null)
                    return null;
                dir = match;
            }
            return File.Exists(dir) ? dir : null;
        }

        public static byte[] Sha1(byte[] data)
        {
            return SHA1.HashData(data);
        }

        /// <summary>
        /// Number of thumbnails served.
        /// </summary>
        public int GetThumbnailsCount(int productID, string productLine)
        {
            return Directory.GetFiles(_root, "*" + ThumbnailExtension, SearchOption.AllDirectories).Length;
        }

        /// <summary>
        /// SHA-1 of the served file, or null when there is none.
        /// </summary>
        public byte[] DownloadContentFileHash(int productID, string productLine, string path)
        {
            string file = MapPath(path);
            return file == null ? null : Sha1(File.ReadAllBytes(file));
        }

        /// <summary>
        /// The served file; null when there is none, or when hash (the SHA-1 of the caller's copy) matches it:
        /// then the caller's copy is current and nothing new is sent.
        /// </summary>
        public byte[] DownloadContentFile(int productID, string productLine, string path, byte[] hash)
        {
            string file = MapPath(path);
            if (file == null)
                return null;
            byte[] data = File.ReadAllBytes(file);
            if (hash != null && hash.SequenceEqual(Sha1(data)))
                return null;
            return data;
        }

        /// <summary>
        /// One image; ext is its extension (".jpg"), zipped is false: files are sent as stored.
        /// </summary>
        public byte[] DownloadImageData(int productID, string productLine, string path, out string ext, out bool zipped)
        {
            zipped = false;
            string file = MapPath(path);
            ext = file == null ? null : Path.GetExtension(file);
            return file == null ? null : File.ReadAllBytes(file);
        }

        public byte[] DownloadImageDataMAC(int productID, string productLine, string path)
        {
            string file = MapPath(path);
            return file == null ? null : File.ReadAllBytes(file);
        }

        /// <summary>
        /// The thumbnails found among paths, each with the path as asked; missing ones are left out.
        /// </summary>
        public List<KeyValuePair<string, byte[]>> DownloadImageDataMAC2(int productID, string productLine, string[] paths)
        {
            List<KeyValuePair<string, byte[]>> found = new List<KeyValuePair<string, byte[]>>();
            foreach (string path in paths ?? new string[0])
            {
                string file = MapPath(path);
                if (file != null)
                    found.Add(new KeyValuePair<string, byte[]>(path, File.ReadAllBytes(file)));
            }
            return found;
        }

        /// <summary>
        /// The files of the folder path (relative names and sizes); the result is their number.
        /// </summary>
        public int DownloadFileSize(int productID, string productLine, string path, out string[] fileName, out int[] fileSize)
        {
            string rel = (path ?? "").Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar).Trim(Path.DirectorySeparatorChar);
            string dir = Path.GetFullPath(Path.Combine(_root, rel));
            if (!dir.StartsWith(_root, StringComparison.Ordinal) || !Directory.Exists(dir))
            {
                fileName = new string[0];
                fileSize = new int[0];
                return 0;
            }
            string[] files = Directory.GetFiles(dir);
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            fileName = files.Select(f => Path.GetRelativePath(_root, f).Replace(Path.DirectorySeparatorChar, '\\')).ToArray();
            fileSize = files.Select(f => (int)new FileInfo(f).Length).ToArray();
            return files.Length;
        }

        /// <summary>
        /// The graphics the layout at path uses (from "&lt;path&gt;.graphics"), with their sizes; false when the
        /// layout is not served. Listed graphics that are not served are left out.
        /// </summary>
        public bool CheckLayoutGraphic(int productID, string productLine, string path, out string[] fileName, out int[] fileSize)
        {
            List<string> names = new List<string>();
            List<int> sizes = new List<int>();
            fileName = new string[0];
            fileSize = new int[0];
            if (MapPath(path) == null)
                return false;
            string list = MapPath(path + LayoutGraphicsExtension);
            if (list != null)
            {
                foreach (string line in File.ReadAllLines(list))
                {
                    string name = line.Trim();
                    string file = MapPath(name);
                    if (name.Length == 0 || file == null)
                        continue;
                    names.Add(name);
                    sizes.Add((int)new FileInfo(file).Length);
                }
            }
            fileName = names.ToArray();
            fileSize = sizes.ToArray();
            return true;
        }
    }
}
