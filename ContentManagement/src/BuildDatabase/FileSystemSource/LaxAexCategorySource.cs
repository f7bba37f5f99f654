/*
 * Walks a source tree where directories are categories and each file matching the provider's
 * filter is a leaf category. A leaf's content is the image records read from its file. Every child
 * node gets the same provider, which must be a LaxAexContentSourceProvider: otherwise the casts on
 * it give null and the calls made through them throw. GetCategoryChildren returns children only
 * when Path is a directory, and GetContentChildren only when Path is a file. Otherwise each
 * returns an empty list.
 */
using System.IO;
using System.Collections.Generic;
using AexReader;
using ContentManagement.BuildDatabase.Source;

namespace ContentManagement.BuildDatabase.FileSystemSource
{
    public class LaxAexCategorySource : ICategorySource
    {
        #region ICategorySource Members

        private IContentSourceProvider _provider;

        public LaxAexCategorySource(IContentSourceProvider provider)
        {
            _provider = provider;
        }

        public List<ICategorySource> GetCategoryChildren()
        {
            List<ICategorySource> list = new List<ICategorySource>();
            if (Directory.Exists(Path))
            {
                DirectoryInfo di = new DirectoryInfo(Path);

                // Sub-Categories
                DirectoryInfo[] directories = di.GetDirectories();
                foreach (var directory in directories)
                {
                    ICategorySource child = new LaxAexCategorySource(_provider);
                    child.Name = directory.Name.Trim();
                    child.Path = directory.FullName;
                    list.Add(child);
                }

                // Content Categories
                string filter = (_provider as LaxAexContentSourceProvider).GetFilterString();

                {
                    // Only files directly in this directory are taken; deeper files come back when
                    // their own directory node is expanded.
                    FileInfo[] files = di.GetFiles(filter, SearchOption.TopDirectoryOnly);
                    foreach (var file in files)
                    {
                        ICategorySource child = new LaxAexCategorySource(_provider);
                        string name = file.Name;
                        name = name.Trim();
                        // Cuts (filter length minus one) characters off the end of the trimmed
                        // name. With a filter such as "*.ext" (5 chars), "cards.ext" loses 4
                        // characters and becomes "cards".
                        child.Name = name.Substring(0, name.Length - filter.Length + 1);
                        child.Path = file.FullName;
                        list.Add(child);
                    }
                }
            }
            return list;
        }

        public List<IContentSource> GetContentChildren()
        {
            List<IContentSource> list = new List<IContentSource>();

            if (File.Exists(Path))
            {
                List<ImageRecord> imgs = AexProcessor.GetImageRecordList(Path);
                foreach (ImageRecord child in imgs)
                {
                    IContentSource source = new ContentManagement.BuildDatabase.Source.ContentSource();
                    source.Name = child.Name.Trim();
                    // The provider builds the path from the file path and the untrimmed record
                    // name, while Name holds the trimmed one.
                    source.Path = (_provider as LaxAexContentSourceProvider).ComputeContentPath(Path, child.Name);
                    source.Index = child.Index;
                    source.SizeInBytes = (int)child.SizeInBytes;
                    list.Add(source);
                }
            }
            return list;
        }

        public string Path { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// A category node has no index or size, so both explicit IContentSource members throw on
        /// get and on set.
        /// </summary>
        int IContentSource.Index
        {
            get
            {
                throw new System.NotSupportedException();
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }

        int IContentSource.SizeInBytes
        {
            get
            {
                throw new System.NotSupportedException();
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }

        #endregion
    }
}
