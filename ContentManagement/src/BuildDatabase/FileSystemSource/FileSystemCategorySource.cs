/*
 * Represents a directory as a category node and, through explicit interface members, also as a
 * content record for the database build walk. Subdirectories become child category sources that
 * share the same provider. Files in the directory itself that match the provider's patterns become
 * content sources carrying a name, full path, position and size. Nothing is cached, so each call
 * reads the file system again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ContentManagement.DataModel;
using ContentManagement.BuildDatabase.Source;

namespace ContentManagement.BuildDatabase.FileSystemSource
{
    public class FileSystemCategorySource : ICategorySource, IContentSource
    {
        IContentSourceProvider _provider;
        /// <summary>
        /// Backing values for IContentSource.Index and SizeInBytes, which can be reached only
        /// through an IContentSource reference.
        /// </summary>
        int _index;
        int _sizeInBytes;

        public FileSystemCategorySource(IContentSourceProvider provider)
        {
            _provider = provider;
        }

        /// <summary>
        /// Lists only direct subdirectories, in the order GetDirectories returns them. Each child's
        /// Path is a full path, so later calls on it do not depend on the current directory.
        /// </summary>
        public List<ICategorySource> GetCategoryChildren()
        {
            DirectoryInfo di = new DirectoryInfo(Path);
            DirectoryInfo[] fis = di.GetDirectories();
            List<ICategorySource> source = new List<ICategorySource>();
            foreach (DirectoryInfo info in fis)
            {
                ICategorySource item = new FileSystemCategorySource(_provider);
                item.Name = info.Name;
                item.Path = info.FullName;
                source.Add(item);
            }

            return source;
        }

        public List<IContentSource> GetContentChildren()
        {
            // The provider's filter must be a list of search patterns. Each pattern is applied in
            // turn to the top directory only, and the matches are concatenated.
            List<string> filters = _provider.GetFilter() as List<string>;
            DirectoryInfo di = new DirectoryInfo(Path);
            List<FileInfo> fileInfos = new List<FileInfo>();
            foreach (string filter in filters)
            {
                FileInfo[] subfi = di.GetFiles(filter, SearchOption.TopDirectoryOnly);
                fileInfos.AddRange(subfi);
            }

            List<IContentSource> ret = new List<IContentSource>(fileInfos.Count);
            foreach (FileInfo info in fileInfos)
            {
                IContentSource item = new ContentSource();
                item.Name = info.Name;
                item.Path = info.FullName;
                // FileInfo instances compare by reference, so Index is the entry's own position in
                // the concatenated list. It counts on from 0 through the matches of later
                // patterns.
                item.Index = fileInfos.IndexOf(info);
                item.SizeInBytes = (int)info.Length;
                ret.Add(item);
            }
            return ret;
        }

        public string Path
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        int IContentSource.Index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        int IContentSource.SizeInBytes
        {
            get
            {
                return _sizeInBytes;
            }
            set
            {
                _sizeInBytes = value;
            }
        }
    }
}
