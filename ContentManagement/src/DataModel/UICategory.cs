/*
 * UI category node with lazily created child lists and a recursive content search over its
 * subtree.
 */
using System.Collections.Generic;
using ContentManagement.Interface;

namespace ContentManagement.DataModel
{
    public class UICategory : IUICategory
    {
        #region IUICategory Members

        public string UIName { get; set; }
        public IUICategory UIParent { get; set; }

        private IList<IUICategory> _categoryChildren;
        /// <summary>
        /// Created on first read, like ContentChildren, so neither list getter returns null.
        /// </summary>
        public IList<IUICategory> CategoryChildren
        {
            get
            {
                if (_categoryChildren == null)
                {
                    _categoryChildren = new List<IUICategory>();
                }
                return _categoryChildren;
            }
        }

        private IList<IContent> _contentChildren;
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
        /// Keeps this node's content that passes both keyword tests, then appends each child
        /// category's results in order, depth first. keywordIDs is checked with bContainsAll true
        /// and keyidsTone with false. A null or empty list skips its test, so two nulls return
        /// every content in the subtree.
        /// </summary>
        public IList<IContent> GetSearchResult(IList<int> keywordIDs,IList<int> keyidsTone)
        {
            IList<IContent> list = new List<IContent>();

            // Search ContentChildren
            foreach (IContent child in ContentChildren)
            {
                if (keywordIDs == null || keywordIDs.Count == 0 || child.KeywordSet.Contains(keywordIDs, true))
                {
                    if (keyidsTone == null || keyidsTone.Count == 0 || child.KeywordSet.Contains(keyidsTone, false))
                    {
                        list.Add(child);
                    }
                }
            }

            // Search CategoryChildren
            foreach (IUICategory child in CategoryChildren)
            {
                IList<IContent> subList = child.GetSearchResult(keywordIDs,keyidsTone);
                foreach (IContent content in subList)
                {
                    list.Add(content);
                }
            }
            return list;
        }
        /// <summary>
        /// Searches with no second keyword list.
        /// </summary>
        public IList<IContent> GetSearchResult(IList<int> keywordIDs)
        {
            return GetSearchResult(keywordIDs, null);
        }

        #endregion
    }
}
