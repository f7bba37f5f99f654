using System.Collections.Generic;
using System.IO;
using System.Linq;
using ContentManagement.BuildDatabase;
using ContentManagement.Client;
using ContentManagement.DataModel;
using ContentManagement.Interface;
using Xunit;

namespace Backend.Tests.ContentManagement
{
    public class MergeTests
    {
        [Fact]
        public void PackCatalogueIsFiledUnderCardPackWithItsKeywordsRemapped()
        {
            using (TempFolder tmp = new TempFolder())
            {
                string main = Catalogue.BuildLayoutDb(tmp, "main.db", new Dictionary<string, int> { { "CAT", 0 }, { "DOG", 1 } }, ("Main.lyt", new[] { 0, 1 }));
                string pack = Catalogue.BuildLayoutDb(tmp, "pack.db", new Dictionary<string, int> { { "DOG", 0 }, { "FISH", 1 } }, ("Fish.lyt", new[] { 0, 1 }));
                zlib.ZlibHelper.CompressFile(main, tmp["Layout.cti"]);
                zlib.ZlibHelper.CompressFile(pack, tmp["Layout_1.cti"]);
                string merged = tmp["merged.db"];

                using (MergeLayoutCategory merge = new MergeLayoutCategory(new List<string> { tmp["Layout_1.cti"] }, tmp["Layout.cti"], new Factory<LayoutItem>()))
                {
                    Assert.True(merge.Execute());
                    new BuildLayoutDbFromCategory(merged).Build(merge.MainCategory, merge.MainKeywordList);
                }

                IStorageCategory root = ContentDbLoader.Load(merged, new Factory<LayoutItem>());
                IContent fish = root.Child("Card Pack").Child("Layout").Child("Cards").Child("Birthday").ContentChildren.Single();
                Assert.Equal(1, fish.PackID);
                Assert.Equal(new List<int> { 1, 2 }, ((KeywordSet)fish.KeywordSet).IdSet);
                Assert.Equal(0, root.Child("Cards").Child("Birthday").ContentChildren.Single().PackID);
                Assert.Equal(new Dictionary<string, int> { { "CAT", 0 }, { "DOG", 1 }, { "FISH", 2 } }, DatabaseUtility.LoadAllKeywords(merged));
            }
        }

        [Fact]
        public void QuotePackMergesIntoCategoriesOfTheSameNameIgnoringCase()
        {
            var factory = new Factory<QuoteItem>();
            StorageCategory main = new StorageCategory { Name = "QuoteHome" };
            StorageCategory mainBirthday = new StorageCategory { Name = "Birthday", StorageParent = main };
            main.StorageCategoryChildren.Add(mainBirthday);
            mainBirthday.ContentChildren.Add(new QuoteItem { Name = "old", ID = 4, KeywordSet = new KeywordSet("") });
            StorageCategory pack = new StorageCategory { Name = "Pack" };
            StorageCategory packBirthday = new StorageCategory { Name = "BIRTHDAY" };
            pack.StorageCategoryChildren.Add(new StorageCategory { Name = "Anniversary" });
            pack.StorageCategoryChildren.Add(packBirthday);
            packBirthday.ContentChildren.Add(new QuoteItem { Name = "new 1", PackID = 2, KeywordSet = new KeywordSet(new List<int> { 5, 2 }) });
            packBirthday.ContentChildren.Add(new QuoteItem { Name = "new 2", PackID = 2, KeywordSet = new KeywordSet("") });

            MergeQuoteCategory merge = new MergeQuoteCategory(pack, main, factory);

            Assert.True(merge.Execute());
            Assert.Equal(new[] { "Anniversary", "Birthday" }, main.StorageCategoryChildren.Select(c => c.Name));
            Assert.Equal(new[] { "new 1", "new 2", "old" }, mainBirthday.ContentChildren.Select(c => c.Name));
            IContent added = mainBirthday.ContentChildren[0];
            Assert.Equal(-100, added.ID);
            Assert.Equal(2, added.PackID);
            Assert.True(added.KeywordSet.Contains(new List<int> { 2, 5 }, true));
            Assert.Equal(-100, main.Child("Anniversary").ID);
        }
    }
}
