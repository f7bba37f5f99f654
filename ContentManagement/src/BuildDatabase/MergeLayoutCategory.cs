/*
 * Merges zlib-compressed pack content databases into a main one, in memory. The constructor
 * decompresses the main database to a temporary file, loads its category tree and keyword table,
 * and deletes that file. It then decompresses every pack to a temporary file that is kept until
 * Dispose. Execute handles the packs in turn: it maps each pack's keyword IDs onto the main table,
 * loads the pack's tree and hangs it under a "Card Pack" category. It then rewrites each content's
 * pack ID and keyword IDs. The result stays in MainCategory and MainKeywordList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.IO;
using ContentManagement.Interface;
using ContentManagement.DataModel;
using ContentManagement.Client;
using zlib;


namespace ContentManagement.BuildDatabase
{
    public class MergeLayoutCategory:IDisposable
    {
        private bool disposed = false;
        public IStorageCategory MainCategory { get; set; }
        public Dictionary<string, int> MainKeywordList { get; set; }
        private List<string> PackDbList { get; set; }
        /// <summary>
        /// Last keyword ID handed out, or -1 before the first new keyword. It is kept across packs
        /// so that new IDs keep counting up.
        /// </summary>
        private int _maxid = -1;
        private IContentFactory Factory { get; set; }

        public void Initialize(List<string> packctilist, string mainctiPath, IContentFactory factory)
        {
            this.Factory = factory;
            string tmpFile = Path.GetTempFileName();
            ZlibHelper.UnCompressFile(mainctiPath, tmpFile);
            MainCategory = ContentDbLoader.Load(tmpFile, Factory);
            MainKeywordList = DatabaseUtility.LoadAllKeywords(tmpFile);
            File.Delete(tmpFile);

            PackDbList = new List<string>();
            foreach (string src in packctilist)
            {
                string tmpDb = Path.GetTempFileName();
                ZlibHelper.UnCompressFile(src, tmpDb);
                PackDbList.Add(tmpDb);
            }
        }

        public MergeLayoutCategory(List<string> packctilist, string mainctiPath, IContentFactory factory)
        {
            Initialize(packctilist, mainctiPath, factory);
        }
        /// <summary>
        /// Returns false on the first exception; packs merged before it stay in MainCategory. After
        /// Dispose, PackDbList is null and the loop throws, which also gives false.
        /// </summary>
        public bool Execute()
        {
            try
            {
                foreach (string packDb in PackDbList)
                {
                    Dictionary<int,int> idmap= MergePackKeywords(packDb);
                    IStorageCategory root = ContentDbLoader.Load(packDb,Factory);
                    MergeCategory(root, idmap);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Maps each pack keyword ID to a main keyword ID, adding missing keywords to the main
        /// table. With main {red:3, blue:7} and pack {red:1, green:2}, red maps 1 to 3. For green,
        /// _maxid is -1, so MaxKeywordID scans main and gives 7; green is added as 8 and 2 maps to
        /// 8. Two pack keywords with the same ID make the Add throw.
        /// </summary>
        private Dictionary<int,int> MergePackKeywords(string packdb)
        {
            Dictionary<int, int> idmap = new Dictionary<int, int>();
            Dictionary<string, int> packKeywords = DatabaseUtility.LoadAllKeywords(packdb);
            foreach (var pair in packKeywords)
            {
                string keyword = pair.Key;
                if (MainKeywordList.ContainsKey(keyword))
                {
                    idmap.Add(pair.Value, MainKeywordList[keyword]);
                }
                else
                {
                    int newid = _maxid > -1 ? _maxid + 1 : MaxKeywordID(MainKeywordList) + 1;
                    _maxid = newid;
                    MainKeywordList.Add(pair.Key, newid);
                    idmap.Add(pair.Value,newid);
                }
            }
            return idmap;
        }
        /// <summary>
        /// Replaces the content's keyword set with one built from the mapped IDs. An ID missing
        /// from the map throws KeyNotFoundException. A keyword set that is not a KeywordSet makes
        /// the cast give null, so the IdSet access throws.
        /// </summary>
        public void ChangeContentKeyword(IContent src, Dictionary<int, int> map)
        {
            var alist=(src.KeywordSet as KeywordSet).IdSet;
            if (alist == null) return;

            List<int> ids = new List<int>();
            foreach (var num in alist)
            {
                ids.Add(map[num]);
            }
            src.KeywordSet = new KeywordSet(ids);
        }
        /// <summary>
        /// Returns the larger of _maxid and every value in input, and stores it in _maxid. An empty
        /// input while _maxid is -1 gives -1, so the first new ID is 0.
        /// </summary>
        private int MaxKeywordID(Dictionary<string,int> input)
        {
            foreach (var pair in input)
            {
                if (pair.Value > _maxid)
                    _maxid = pair.Value;
            }
            return _maxid;
        }
        /// <summary>
        /// Counts the children of the first child named exactly "Card Pack" (case-sensitive), or
        /// gives 0 if there is none.
        /// </summary>
        private int MaxPackID()
        {
            int max = 0;
            var list = MainCategory.StorageCategoryChildren.Where(item => 0 == string.Compare("Card Pack", item.Name, false)).ToList();
            if (list != null && list.Count > 0)
            {
                var pack=list[0];
                max = pack.StorageCategoryChildren.Count;
            }
            return max;
        }

        public void MergeCategory(IStorageCategory packRoot, Dictionary<int, int> idmap)
        {
            var list = MainCategory.StorageCategoryChildren.Where(item => 0 == string.Compare("Card Pack", item.Name, false)).ToList();

            IStorageCategory destpark = null;

            if (list == null || list.Count == 0)
            {
                destpark = Factory.CreateCategory();
                destpark.StorageParent = MainCategory;
                destpark.Name = "Card Pack";
                MainCategory.StorageCategoryChildren.Add(destpark);
            }
             else
            {
                destpark = list[0];
            }
            // Computed before packRoot is added below, so with two packs already present the new
            // one gets ID 3 rather than 4.
            int packid = MaxPackID()+1;


            packRoot.StorageParent = destpark;
            destpark.StorageCategoryChildren.Add(packRoot);
            IList<IContent> result = packRoot.GetSearchResult(null);

            foreach (var content in result)
            {
                content.PackID = packid;
                ChangeContentKeyword(content, idmap);
            }

            // Children are reordered by name, so their order need not follow pack IDs.
            SortCategoryChildren(destpark);
        }


        private static void SortCategoryChildren(IStorageCategory dest)
        {
            List<IStorageCategory> children = dest.StorageCategoryChildren.OrderBy(item => item.Name).ToList();
            dest.StorageCategoryChildren.Clear();
            foreach (IStorageCategory child in children)
            {
                dest.StorageCategoryChildren.Add(child);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Pack temporary files are deleted only on an explicit Dispose; the finalizer path only
        /// sets the flag.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    foreach (string tmpDb in PackDbList)
                    {
                        File.Delete(tmpDb);
                    }
                    this.PackDbList = null;
                }

                disposed = true;
            }
        }

        ~MergeLayoutCategory()
        {
            this.Dispose(false);
        }

    }
}
