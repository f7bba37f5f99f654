/*
 * Projects card-pack storage categories onto a UI category tree. Execute finds the single "Card
 * Pack" child under the storage root and records the path of names from the root down to
 * storageroot. It then follows that path inside each pack child. Each match is merged recursively
 * into uiroot by MergeCategory, which adds missing sub-categories and re-sorts only the levels it
 * extended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContentManagement.Interface;

namespace AlreVio
{
	class MergePackUtility
	{
		/// <summary>
		/// Content items are appended as they are. Sub-categories are matched to existing UI
		/// children by case-insensitive name, so "birthday" reuses "Birthday", and recursion
		/// continues into the matched or new child.
		/// </summary>
		private static void MergeCategory(IUICategory dest, IStorageCategory src)
		{
			foreach (var content in src.ContentChildren)
			{
				dest.ContentChildren.Add(content);
			}

			bool changed = false;

			for (int i = 0; i < src.StorageCategoryChildren.Count; ++i)
			{
				IUICategory destChild = null;
				for (int j = 0; j < dest.CategoryChildren.Count; ++j)
				{
					if (string.Compare(src.StorageCategoryChildren[i].Name, dest.CategoryChildren[j].UIName, true) == 0)
					{
						destChild = dest.CategoryChildren[j];
						break;
					}
				}

				if (destChild == null)
				{
					// A new UI child gets its parent link here and is then filled by the recursive
					// call.
					destChild = new ZenmezoCategory();
					destChild.UIName = src.StorageCategoryChildren[i].Name;
					destChild.UIParent = dest;
					dest.CategoryChildren.Add(destChild);
					changed = true;
				}

				MergeCategory(destChild, src.StorageCategoryChildren[i]);
			}

			// Sorting runs only when this level gained a child, which leaves untouched levels in
			// their existing order.
			if (changed)
				SortCategoryChildren(dest);
		}

		private static void SortCategoryChildren(IUICategory cat)
		{
			// The list is rebuilt in place (Clear, then re-add) so the same CategoryChildren
			// collection instance is kept.
			var temp = (from item in cat.CategoryChildren
						   orderby item.UIName
						   select item).ToList();

			cat.CategoryChildren.Clear();
			foreach (var item in temp)
			{
				cat.CategoryChildren.Add(item);
			}
		}

		/// <summary>
		/// An empty footprint returns parent itself, and null is returned as soon as one name has
		/// no case-insensitive match.
		/// </summary>
		private static IStorageCategory FindSubCategory(IStorageCategory parent, List<string> footprint)
		{
			IStorageCategory cat = parent;

			foreach (var name in footprint)
			{
				bool found = false;
				foreach (var child in cat.StorageCategoryChildren)
				{
					if (string.Compare(child.Name, name, true) == 0)
					{
						cat = child;
						found = true;
						break;
					}
				}

				if (!found)
					return null;
			}

			return cat;
		}

		public static void Execute(IUICategory uiroot, IStorageCategory storageroot)
		{
			if (uiroot == null || storageroot == null)
				return;

			// This comparison and the "Card Pack" lookup below are case-sensitive, unlike the name
			// matching in the helpers.
			if (string.Compare("Card Pack", storageroot.Name) == 0)
				return;

			var root = storageroot.GetRootStorageCategory();
			var packRootList = (from item in root.StorageCategoryChildren
								where 0 == string.Compare("Card Pack", item.Name)
								select item).ToList();

			IStorageCategory packRoot = null;

			// With zero or several "Card Pack" children, nothing is merged.
			if (packRootList != null && 1 == packRootList.Count)
			{
				packRoot = packRootList[0];
				List<string> footprint = new List<string>();
				IStorageCategory catpos = storageroot;
				// For storage Root > Cards > Birthday the footprint becomes ["Cards","Birthday"],
				// because the loop stops at the node with no parent and so leaves out the root's
				// name.
				while (catpos != null && catpos.StorageParent != null)
				{
					footprint.Insert(0, catpos.Name);
					catpos = catpos.StorageParent;
				}

				foreach (var cat in packRoot.StorageCategoryChildren)
				{
					var correspondingCardCategory = FindSubCategory(cat, footprint);
					if (correspondingCardCategory != null)
					{
						MergeCategory(uiroot, correspondingCardCategory);
					}
				}
			}
		}
	}
}
