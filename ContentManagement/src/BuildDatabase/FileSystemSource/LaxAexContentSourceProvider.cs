/*
 * Supplies file-system content for either layout (.lax) or graphic (.aex) files, chosen once at
 * construction. It creates the root category source for a directory. Separately, it lists every
 * named image inside all matching files below a directory. Each image gets a path made of its
 * container file's path without the extension plus the image name. The pattern string drives both
 * the file search and that path computation.
 */
using System;
using System.Collections.Generic;
using AexReader;
using System.IO;
using ContentManagement.BuildDatabase.Source;
using ContentManagement.DataModel;

namespace ContentManagement.BuildDatabase.FileSystemSource
{
    public class LaxAexContentSourceProvider : IContentSourceProvider
    {
        public enum ContentType
        {
            Layout,
            Graphic,
        };

        ContentType _type;
        public LaxAexContentSourceProvider(ContentType type)
        {
            _type = type;
        }

        /// <summary>
        /// Strips refPath and one separator character from the front of src, so src "root\a\b" with
        /// refPath "root" gives "a\b". It does not check that src starts with refPath, and it
        /// returns null when refPath is null or empty.
        /// </summary>
        public string QualifyPathForMedusa(string src, string refPath)
        {
            string ret = null;
            if (!string.IsNullOrEmpty(refPath))
            {
                ret = src.Remove(0, refPath.Length + 1);
            }
            return ret;
        }

        public System.Collections.Generic.List<ContentManagement.BuildDatabase.Source.IContentSource> GetAllContent(string sourcePath)
        {
            DirectoryInfo di = new DirectoryInfo(sourcePath);
            FileInfo[] fis = di.GetFiles(GetFilterString(), SearchOption.AllDirectories);
            List<IContentSource> ret = new List<IContentSource>();
            foreach (FileInfo fi in fis)
            {
                // A container file can yield several images. Only the returned names are used, and
                // every resulting source gets Index -1.
                Dictionary<int, string> dict = AexProcessor.GetImageIDAndName(fi.FullName);
                foreach (KeyValuePair<int, string> pair in dict)
                {
                    ContentSource source = new ContentSource();
                    source.Name = pair.Value;
                    source.Path = this.ComputeContentPath(fi.FullName, pair.Value);
                    source.Index = -1;
                    ret.Add(source);
                }
            }
            return ret;
        }

        public ContentManagement.BuildDatabase.Source.ICategorySource GetRootCategory(string sourcePath)
        {
            if (!Directory.Exists(sourcePath))
            	throw new NotSupportedException("Must pass in a directory path");

            DirectoryInfo di = new DirectoryInfo(sourcePath);

            LaxAexCategorySource ret = new LaxAexCategorySource(this);
            ret.Name = di.Name;
            ret.Path = di.FullName;

            return ret;
        }

        /// <summary>
        /// Returns the ContentType value itself, boxed, not a list of patterns.
        /// </summary>
        public object GetFilter()
        {
            return _type;
        }

        public string GetFilterString()
        {
            string filter = "*.lax";
            if (_type == ContentType.Graphic)
            {
                filter = "*.aex";
            }

            return filter;
        }

        /// <summary>
        /// Cuts the pattern's length minus one characters, which is the extension with its dot,
        /// from the end, then appends a backslash and the name. For example, "d\x.lax" with "img"
        /// gives "d\x\img".
        /// </summary>
        public string ComputeContentPath(string laxPath, string name)
        {
            return laxPath.Substring(0, laxPath.Length-GetFilterString().Length+1) + @"\" + name;
        }
    }
}
