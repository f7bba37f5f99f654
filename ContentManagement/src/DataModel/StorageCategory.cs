/*
 * A node of the in-memory category tree. It keeps a parent link, an id, left and right numbers, a
 * name, and child lists of subcategories and contents. The child lists are created empty on first
 * access, so they are never null. Queries recurse through the whole subtree: GetSearchResult lists
 * a node's own matching contents before those of its subcategories. Both GetContentList overloads
 * do the reverse, collecting the subcategories' matches first and the node's own contents last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContentManagement.Interface;

namespace ContentManagement.DataModel
{
    public class StorageCategory : IStorageCategory
    {
        IList<IStorageCategory> _categoryChildren;
        IList<IContent> _contentChildren;

        public int LeftID
        {
            get;
            set;
        }

        public int RightID
        {
            get;
            set;
        }

        public int ID
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public IStorageCategory StorageParent
        {
            get;
            set;
        }

        /// <summary>
        /// Follows StorageParent links up to a node without a parent, so a node that has no parent
        /// returns itself.
        /// </summary>
        public IStorageCategory GetRootStorageCategory()
        {
            IStorageCategory parent = this;
            while (parent != null &&
                   parent.StorageParent != null)
            {
                parent = parent.StorageParent;
            }
            return parent;
        }

        public IList<IStorageCategory> StorageCategoryChildren
        {
            get
            {
                if (_categoryChildren == null)
                {
                    _categoryChildren = new List<IStorageCategory>();
                }
                return _categoryChildren;
            }
        }

        public IList<IContent> ContentChildren
        {
            get
            {
                if (_contentChildren == null)
                {
                    _contentChildren = new List<IContent>();
                }

                return _contentChildren;
            }
        }

        /// <summary>
        /// A null or empty id list matches every content; otherwise a content must hold all the
        /// given ids.
        /// </summary>
        public IList<IContent> GetSearchResult(IList<int> keywordIDs)
        {
            IList<IContent> ret = new List<IContent>();
            foreach (IContent child in ContentChildren)
            {
                if (keywordIDs == null ||
                    keywordIDs.Count == 0 ||
                    child.KeywordSet.Contains(keywordIDs, true))
                {
                    ret.Add(child);
                }
            }

            foreach (IStorageCategory category in StorageCategoryChildren)
            {
                IList<IContent> list = category.GetSearchResult(keywordIDs);
                foreach(IContent mp in list)
                {
                    ret.Add(mp);
                }
            }

            return ret;
        }

        public List<IContent> GetContentList(Predicate<IContent> predicate)
        {
            List<IContent> contentSets = new List<IContent>();
            // The loop variable casts each child to StorageCategory, so every subcategory in the
            // tree must be of this class or the walk throws InvalidCastException.
            foreach (StorageCategory child in StorageCategoryChildren)
            {
                contentSets.AddRange(child.GetContentList(predicate));
            }
            foreach (IContent content in ContentChildren)
            {
                if (predicate(content))
                    contentSets.Add(content);
            }

            return contentSets;
        }

        /// <summary>
        /// A predicate with an extra argument, which GetContentList passes unchanged to every call.
        /// </summary>
        public delegate bool PredicateParam1<T>(T obj, object p1);
        public List<IContent> GetContentList(PredicateParam1<IContent> pred, object obj)
        {
            List<IContent> contentSets = new List<IContent>();
            foreach (StorageCategory child in StorageCategoryChildren)
            {
                contentSets.AddRange(child.GetContentList(pred, obj));
            }
            foreach (IContent content in ContentChildren)
            {
                if (pred(content, obj))
                    contentSets.Add(content);
            }

            return contentSets;
        }
    }
}
