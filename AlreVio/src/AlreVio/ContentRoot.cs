using System;
using System.Collections.Generic;
using System.Linq;
using ContentManagement.Client;
using ContentManagement.Interface;
using Telranix.ContentBrowser.Extension;
using Telranix.ContentBrowser.Extension.TemplateItems;

namespace AlreVio
{
    /// <summary>
    /// The four content catalogues, published by ZENMEZOContentAsyncLoader as each one is loaded,
    /// and the views the pages build over them.
    /// </summary>
    public static class ContentRoot
    {
        /// <summary>
        /// The category a card pack's content sits under; MergePackUtility folds it into the
        /// matching categories, so it is no category of its own in the UI tree.
        /// </summary>
        public const string CardPackCategoryName = "Card Pack";

        private static List<ZenmezoTone> _availableQuoteTones;

        public static IStorageCategory LayoutRoot { get; set; }
        public static IStorageCategory BlankRoot { get; set; }
        public static IStorageCategory GraphicRoot { get; set; }
        public static IStorageCategory QuoteRoot { get; set; }

        /// <summary>
        /// True once every catalogue is loaded.
        /// </summary>
        public static bool Ready
        {
            get
            {
                return LayoutRoot != null && BlankRoot != null && GraphicRoot != null && QuoteRoot != null;
            }
        }

        /// <summary>
        /// In a trial, only the layouts of the product's trial list stay open: every other layout
        /// is locked. A full version locks nothing here.
        /// </summary>
        public static void InitTrialContentList()
        {
            if (LayoutRoot == null || !ProductManager.IsTrialVersion())
                return;

            foreach (IContent content in LayoutRoot.GetSearchResult(null))
            {
                if (!ProductManager.IsDemoTemplate(ToTemplateItem(content)))
                {
                    ILockSupport lockable = content as ILockSupport;
                    if (lockable != null)
                        lockable.IsLocked = true;
                }
            }
        }

        /// <summary>
        /// Layouts of a card pack are locked unless the pack is installed (named in the installed
        /// pack list by its id or, through PackRecordSet.Id_Name_Map, by its name).
        /// </summary>
        public static void InitLockPackContent()
        {
            if (LayoutRoot == null)
                return;

            List<string> installed = PackRecordSet.InstalledPackList;
            foreach (IContent content in LayoutRoot.GetSearchResult(null))
            {
                if (content.PackID <= 0)
                    continue;

                string name;
                bool isInstalled = installed.Contains(content.PackID.ToString())
                    || (PackRecordSet.Id_Name_Map.TryGetValue(content.PackID, out name) && installed.Contains(name));
                if (!isInstalled)
                {
                    ILockSupport lockable = content as ILockSupport;
                    if (lockable != null)
                        lockable.IsLocked = true;
                }
            }
        }

        /// <summary>
        /// Marks the layouts that have a matching envelope in the catalogue (MatchingTemplateHelper),
        /// so their quick view suggests it; while the "Suggest Matching Envelopes" preference is
        /// off, none is marked.
        /// </summary>
        public static void InitMatchingEnvelopes()
        {
            if (LayoutRoot == null)
                return;

            bool suggest = PrintArtistNetShell.Properties.Settings.Default.SuggestMatchingEnvelopes;
            List<ILaxAexContent> layouts = LayoutRoot.GetSearchResult(null).OfType<ILaxAexContent>().ToList();
            // The catalogue's paths, gathered once, rather than a search of the catalogue per card.
            HashSet<string> paths = new HashSet<string>(layouts.Select(l => l.RelativePath), StringComparer.OrdinalIgnoreCase);
            foreach (IMatchSupport match in layouts.OfType<IMatchSupport>())
                match.Envelope = suggest && paths.Contains(PrintArtistNetShell.MatchingTemplateHelper.GetMatchingEnvelopePath(((ILaxAexContent)match).RelativePath));
        }

        /// <summary>
        /// The tree the pages show for a storage category: one ZenmezoCategory per category, with
        /// the same content, and the content of the installed card packs merged in. Null gives
        /// null.
        /// </summary>
        public static IUICategory GenerateUICategory(IStorageCategory storage)
        {
            if (storage == null)
                return null;

            IUICategory ui = BuildUICategory(storage, null);
            MergePackUtility.Execute(ui, storage);
            return ui;
        }

        private static IUICategory BuildUICategory(IStorageCategory storage, IUICategory parent)
        {
            ZenmezoCategory ui = new ZenmezoCategory();
            ui.UIName = storage.Name;
            ui.UIParent = parent;

            foreach (IContent content in storage.ContentChildren)
            {
                ui.ContentChildren.Add(content);
            }

            foreach (IStorageCategory child in storage.StorageCategoryChildren)
            {
                if (string.Compare(child.Name, CardPackCategoryName) == 0)
                    continue;
                ui.CategoryChildren.Add(BuildUICategory(child, ui));
            }

            return ui;
        }

        /// <summary>
        /// The tones of the quote catalogue, read once from its keyword table and shared by every
        /// greeting window, so the selection stays between uses.
        /// </summary>
        public static IList<ZenmezoTone> AvailableQuoteTones
        {
            get
            {
                if (_availableQuoteTones == null)
                {
                    List<ZenmezoTone> tones = new List<ZenmezoTone>();
                    foreach (KeyValuePair<string, int> keyword in DatabaseUtility.LoadAllKeywords(DbPathManager.QuoteDatabasePath).OrderBy(item => item.Value))
                    {
                        tones.Add(new ZenmezoTone(keyword.Key, keyword.Value));
                    }
                    _availableQuoteTones = tones;
                }
                return _availableQuoteTones;
            }
        }

        /// <summary>
        /// The tones that at least one quote of the category (or of its sub-categories) carries.
        /// </summary>
        public static IList<ZenmezoTone> GetAvailableTonesInCategory(IList<ZenmezoTone> tones, IUICategory category)
        {
            List<ZenmezoTone> result = new List<ZenmezoTone>();
            if (tones == null || category == null)
                return result;

            IList<IContent> contents = category.GetSearchResult(null);
            foreach (ZenmezoTone tone in tones)
            {
                if (contents.Any(content => content.KeywordSet != null && content.KeywordSet.Contains(tone.KeywordID)))
                {
                    result.Add(tone);
                }
            }
            return result;
        }

        /// <summary>
        /// The template item ProductManager judges: the content's name under the chain of its
        /// categories below the catalogue root.
        /// </summary>
        private static TemplateImageItem ToTemplateItem(IContent content)
        {
            TemplateImageItem item = new TemplateImageItem();
            item.Name = content.Name;

            ContentItem child = item;
            IStorageCategory category = content.StorageParent;
            while (category != null && category.StorageParent != null)
            {
                ContentItem parent = new ContentItem();
                parent.Name = category.Name;
                child.Parent = parent;
                child = parent;
                category = category.StorageParent;
            }
            return item;
        }
    }
}
