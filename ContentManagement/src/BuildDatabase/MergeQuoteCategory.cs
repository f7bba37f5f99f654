/*
 * Copies the content and subcategory structure of one category tree into another, in place. For
 * each source node it adds fresh copies of that node's contents to the matching destination node,
 * then descends into each source subcategory. It reuses a destination child with the same name,
 * ignoring case, or creates one. New contents and categories get ID -100, and every destination
 * node visited has its subcategories re-sorted by name afterwards. Execute reports any failure as
 * false, and changes made before the failure are kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContentManagement.Interface;
using ContentManagement.DataModel;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Data;

namespace ContentManagement.BuildDatabase
{
    public class MergeQuoteCategory
    {
        IStorageCategory srcCategory;
        IStorageCategory destCategory;

        private IContentFactory Factory { get; set; }
        public IStorageCategory DestCategory
        {
            get
            {
                return destCategory;
            }
        }

        public MergeQuoteCategory(IStorageCategory packCat, IStorageCategory mainCat, IContentFactory factory)
        {
            Factory = factory;
            srcCategory = packCat;
            destCategory = mainCat;
        }

        public bool Execute()
        {
            try
            {
                MergeCategory(srcCategory, destCategory);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public void MergeCategory(IStorageCategory src, IStorageCategory dest)
        {
            // merge dup content
            for (int i = src.ContentChildren.Count - 1; i >= 0; i--)
            {
                bool bDupContent = false;
                if (!bDupContent)
                {
                    // Walking the source backwards while inserting at index 0 puts the copies at
                    // the front of the destination in the source's own order. For example, source
                    // [x, y] merged into [z] gives [x, y, z].
                    IContent item = Factory.CreateContent();
                    item.Name = src.ContentChildren[i].Name;
                    // The keyword set is rebuilt from the source set's decoded ids instead of
                    // being shared, and PackID is carried over. The source content objects
                    // themselves are not moved.
                    item.KeywordSet = Factory.CreateKeywordSet(KeywordIdListEncoding.Encode((src.ContentChildren[i].KeywordSet as KeywordSet).IdSet));
                    item.PackID = src.ContentChildren[i].PackID;
                    item.ID = -100;
                    item.StorageParent = dest;
                    dest.ContentChildren.Insert(0, item);
                }
            }

            // merge sub categories
            for (int i = 0; i < src.StorageCategoryChildren.Count; i++)
            {
                IStorageCategory copiedCat = null;
                for (int j = 0; j < dest.StorageCategoryChildren.Count; j++)
                {
                    if (String.Compare(src.StorageCategoryChildren[i].Name, dest.StorageCategoryChildren[j].Name, true) == 0)
                    {
                        copiedCat = dest.StorageCategoryChildren[j];
                        break;
                    }
                }

                if (copiedCat == null)
                {
                    copiedCat = Factory.CreateCategory();
                    copiedCat.Name = src.StorageCategoryChildren[i].Name;
                    copiedCat.StorageParent = dest;
                    copiedCat.ID = -100;
                    dest.StorageCategoryChildren.Add(copiedCat);
                }

                MergeCategory(src.StorageCategoryChildren[i], copiedCat);
            }

            SortCategoryChildren(dest);
        }

        private static void SortCategoryChildren(IStorageCategory dest)
        {
            // OrderBy keeps equal names in their previous order. The list is rebuilt through Clear
            // and Add because IList has no Sort method.
            List<IStorageCategory> list = dest.StorageCategoryChildren.OrderBy(item => item.Name).ToList();
            dest.StorageCategoryChildren.Clear();
            foreach (IStorageCategory cat in list)
            {
                dest.StorageCategoryChildren.Add(cat);
            }
        }
    }
}
