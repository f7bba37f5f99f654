using System.Collections.Generic;
using System.Linq;
using ContentManagement.BuildDatabase;
using ContentManagement.DataModel;
using ContentManagement.Interface;
using Xunit;

namespace Backend.Tests.ContentManagement
{
    public class MergeTests
    {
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
