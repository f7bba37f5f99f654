/*
 * Lists the files under a directory tree that match each stored wildcard filter and wraps them as
 * content source records. It also builds the root category node for a directory and hands back the
 * filter list. The filters given to the constructor are kept as they are and used in order by
 * GetAllContent. GetRootCategory passes the provider itself to the new category node.
 */
using System.IO;
using System.Collections.Generic;
using ContentManagement.BuildDatabase.Source;

namespace ContentManagement.BuildDatabase.FileSystemSource
{
    public class FileSystemContentSourceProvider : IContentSourceProvider
    {
        List<string> _filters = null;

        public FileSystemContentSourceProvider(List<string> filters)
        {
            _filters = filters;
        }

        /// <summary>
        /// Drops refPath's length plus one separator character from the front of src. For example,
        /// src "dir\x.txt" with refPath "dir" (3 chars) loses 4 chars and gives "x.txt". Only the
        /// length of refPath is used, not its text. Null is returned when refPath is null or empty.
        /// </summary>
        public string QualifyPathForMedusa(string src, string refPath)
        {
            string dest = null;
            if (!string.IsNullOrEmpty(refPath))
            {
                dest = src.Remove(0, refPath.Length + 1);
            }
            return dest;
        }
        #region IContentSourceProvider Members

        public List<IContentSource> GetAllContent(string sourcePath)
        {
            DirectoryInfo di = new DirectoryInfo(sourcePath);

            List<FileInfo> listFileInfo = new List<FileInfo>();

            // A file matched by two filters is added once for each filter.
            foreach (string strFilter in _filters)
            {
                FileInfo[] fileInfos = di.GetFiles(strFilter, SearchOption.AllDirectories);
                listFileInfo.AddRange(fileInfos);
            }

            List<IContentSource> list = new List<IContentSource>(listFileInfo.Count);

            foreach (FileInfo fileInfo in listFileInfo)
            {
                ContentSource source = new ContentSource();
                source.Name = fileInfo.Name;
                source.Path = fileInfo.FullName;
                source.Index = -1;

                list.Add(source);
            }

            return list;
        }

        public ICategorySource GetRootCategory(string sourcePath)
        {
            // Only an existing directory is accepted; a file path or a missing path throws.
            if (Directory.Exists(sourcePath) == false)
            {
                throw new System.NotSupportedException("Must pass in a directory path");
            }
            DirectoryInfo di = new DirectoryInfo(sourcePath);

            return new FileSystemCategorySource(this) { Name = di.Name, Path = di.FullName };
        }

        public object GetFilter()
        {
            return _filters;
        }

        #endregion
    }
}
