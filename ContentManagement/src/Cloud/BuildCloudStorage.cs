/*
 * Extracts images and thumbnails from every file with a given extension under a root folder into a
 * matching folder tree under an extraction folder. Build finds the files and sets DumpFunction's
 * target folder and thumbnail flag before each AexProcessor call. DumpFunction.DumpImage writes
 * each piece it is handed. ProgressIndicator counts handled files against the total.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AexReader;
using zlib;

namespace ContentManagement.Cloud
{
    public class ZipConst
    {
        public static string ZipExtension => ".cloudzip";
    }

    public class ProgressIndicator
    {
        public int Handled;
        /// <summary>
        /// Stays at int.MaxValue until Build sets the real file count.
        /// </summary>
        public int Total = 0x7FFFFFFF;
    }

    public class BuildCloudStorage
    {
        private string _laxAexRoot;
        private string _extension;
        private string _extractImageToFolder;

        Predicate<string> _confirmDeletion;

        public BuildCloudStorage(string laxAexRoot, string extension, string extractImageToFolder, Predicate<string> confirmDeletion)
        {
            _laxAexRoot = laxAexRoot;
            _extension = extension;
            _extractImageToFolder = extractImageToFolder;
            _confirmDeletion = confirmDeletion;
        }

        public void Build(ProgressIndicator progress)
        {
            DumpFunction dumpfunc = new DumpFunction();

            DirectoryInfo dirInfo = new DirectoryInfo(_laxAexRoot);
            FileInfo[] files = dirInfo.GetFiles("*" + _extension, SearchOption.AllDirectories);

            progress.Total = files.Length;
            foreach (FileInfo file in files)
            {
                dumpfunc.ParentFolder = _extractImageToFolder;

                string newFolder = file.FullName;
                // Strips the extension and swaps the root for the extraction folder. With root
                // C:\lax, extension .aex and target D:\out, C:\lax\a\b.aex becomes D:\out\a\b.
                newFolder = newFolder.Remove(newFolder.Length - _extension.Length, _extension.Length);
                newFolder = newFolder.Replace(_laxAexRoot, dumpfunc.ParentFolder);
                if (Directory.Exists(newFolder) == false)
                    Directory.CreateDirectory(newFolder);

                dumpfunc.DumpFolder = newFolder;

                dumpfunc.IsThumbnail = false;
                AexReader.AexProcessor.ExtractAllImages(file.FullName, dumpfunc.DumpImage);

                dumpfunc.IsThumbnail = true;
                AexReader.AexProcessor.ExtractAllThumbnails(file.FullName, dumpfunc.DumpImage);


                // Counts whole source files, not the images extracted from them.
                progress.Handled++;
            }
        }
    }
    internal class DumpFunction
    {
        public string ParentFolder;
        public string DumpFolder;
        public bool IsThumbnail;

        /// <summary>
        /// Layout files (.lyt) get .zip added when they are not thumbnails, and thumbnails get
        /// .thumb. Returns false without writing when the resulting path resolves outside
        /// DumpFolder, for instance for a name holding ..\. Zipped data that is neither a thumbnail
        /// nor a layout file is decompressed by ZlibHelper into the file; everything else is
        /// written as given.
        /// </summary>
        public bool DumpImage(string name, bool isZipped, byte[] data)
        {
            string filePath = DumpFolder + Path.DirectorySeparatorChar + name;

            if (filePath.ToLower().EndsWith(".lyt") && IsThumbnail == false)
                filePath += ".zip";
            if (IsThumbnail)
                filePath += ".thumb";

            if (IsInsideDumpFolder(filePath) == false)
                return false;

            if(isZipped == false)
            {
                AvailableExtension4Zip.Instance.NeedZip(name);
            }
            if (isZipped && IsThumbnail == false && name.ToLower().EndsWith(".lyt") == false)
            {
                ZlibHelper.UnCompressData(data, filePath);
            }
            else
            {
                File.WriteAllBytes(filePath, data);
            }
            return true;
        }

        private bool IsInsideDumpFolder(string path)
        {
            // The root gets exactly one trailing separator, so D:\out\a does not accept
            // D:\out\ab\x. Case is ignored.
            string root = Path.GetFullPath(DumpFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
