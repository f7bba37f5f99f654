using System;
using ContentManagement.Interface;

namespace ContentManagement.DataModel
{
    /// <summary>
    /// Plain content item; its category links come from StorageParent.
    /// </summary>
    public class Content : IContent
    {        
        public int ID { get; set; }
        
        public string Name { get; set; }

        /// <summary>
        /// Read-only display name that mirrors Name. Assigning it always throws.
        /// </summary>
        public virtual string UIName
        {
            get
            {
                return Name;
            }

            set
            {
                throw new NotImplementedException("the setter is not supposed to be implemented");
            }
        }

        /// <summary>
        /// The category that this content belongs to.
        /// </summary>
        public IStorageCategory StorageParent { get; set; }

        /// <summary>
        /// Combination of keyword data.
        /// </summary>
        public IKeywordSet KeywordSet { get; set; }

        public int PackID { get; set; }

        /// <summary>
        /// This index is only used to indicate the content's position in its parent.
        /// For instance, we have a category named 'Animation', it has two sub-contents
        /// named 'Christmas' and 'New Year'. Christmas' IndexID shall be 130, and 
        /// New Year's will be 131. As you can see, this number doesn't have anything to
        /// do with its content. So named the property 'index'.
        /// </summary>
        public int IndexID { get; set; }

        /// <summary>
        /// Requires StorageParent to be set. A parentless content throws here rather than returning
        /// null.
        /// </summary>
        public IStorageCategory GetRootStorageCategory()
        {
            IStorageCategory category = StorageParent;
            return category.GetRootStorageCategory();
        }

        /// <summary>
        /// Walk through all its parent categories to build a full category path.
        /// The concept of 'root category' is the fist category that has no parent.
        /// </summary>
        /// <param name="root">The root category of this path. Normally it is the 'Database' category</param>
        /// <returns>The full category path of this content. It stars with the root category name</returns>
        public string GetFullCategoryPath(out IStorageCategory root)
        {
            // Builds the path by prepending each ancestor's name and a backslash while walking up.
            // For a content in Root\A, the loop yields "Root\A\".
            string fullpath = "";

            IStorageCategory category = StorageParent;
            root = category;
            while (category != null)
            {
                fullpath = fullpath.Insert(0, @"\");
                fullpath = fullpath.Insert(0, category.Name);
                // When the loop ends, root holds the topmost ancestor, or null if StorageParent
                // was null.
                root = category;
                category = category.StorageParent;
            }

            // when the path starts with @"\", remove it.
            if (!string.IsNullOrEmpty(fullpath) && fullpath[0] == '\\')
            {
                fullpath = fullpath.Substring(1);
            }

            return fullpath;
        }

        /// <summary>
        /// Walk through all its parent categories to build a full category path
        /// </summary>
        /// <returns>The full category path of this content. It stars with the root category name</returns>
        public string GetFullCategoryPath()
        {
            IStorageCategory category = null;
            return GetFullCategoryPath(out category);
        }
    }
}
