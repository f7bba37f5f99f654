using System.Collections.Generic;
using System.IO;
using System.Linq;
using ContentManagement.BuildDatabase;
using ContentManagement.BuildDatabase.FileSystemSource;
using ContentManagement.Client;
using ContentManagement.DataModel;
using ContentManagement.Interface;
using Xunit;

namespace Backend.Tests.ContentManagement
{
    public class BuildCatalogueTests
    {
        [Fact]
        public void LayoutDbBuiltFromArchiveFolderLoadsBackAsTheSameTree()
        {
            using (TempFolder tmp = new TempFolder())
            {
                tmp.Archive("Layouts/Cards/Birthday.lax", ("Balloons.lyt", new byte[300], true), ("Cake.lyt", new byte[] { 1, 2, 3 }, false));
                Directory.CreateDirectory(tmp["Layouts/Cards/Empty"]);
                LaxAexContentSourceProvider provider = new LaxAexContentSourceProvider(LaxAexContentSourceProvider.ContentType.Layout);

                StorageCategory root = Catalogue.FromSource(provider.GetRootCategory(tmp["Layouts"]),
                    new Dictionary<string, List<int>> { { "Cake.lyt", new List<int> { 7, 3 } } });
                string db = tmp["Layout.db"];
                new BuildLayoutDbFromCategory(db).Build(root, new Dictionary<string, int> { { "PARTY", 3 }, { "CAKE", 7 } });
                IStorageCategory loaded = ContentDbLoader.Load(db, new Factory<LayoutItem>());

                Assert.Equal("Layouts", loaded.Name);
                IStorageCategory birthday = loaded.Child("Cards").Child("Birthday");
                Assert.NotNull(loaded.Child("Cards").Child("Empty"));
                Assert.Equal(new[] { "Balloons.lyt", "Cake.lyt" }, birthday.ContentChildren.Select(c => c.Name));
                LayoutItem cake = (LayoutItem)birthday.ContentChildren[1];
                Assert.Equal(1, cake.IndexID);
                Assert.Equal(3, cake.DownloadSize);
                Assert.Equal(0, cake.PackID);
                Assert.False(cake.IsFavorite);
                Assert.Equal(new List<int> { 3, 7 }, ((KeywordSet)cake.KeywordSet).IdSet);
                Assert.Equal(@"Layouts\Cards\Birthday\", cake.GetFullCategoryPath());
                Assert.Equal(new Dictionary<string, int> { { "CAKE", 7 }, { "PARTY", 3 } }, DatabaseUtility.LoadAllKeywords(db));
            }
        }

        [Fact]
        public void SourceProvidersListEveryContentWithItsKeywordPath()
        {
            using (TempFolder tmp = new TempFolder())
            {
                tmp.Archive("Graphics/Animals.aex", ("Cat.png", new byte[5], false), ("Dog.png", new byte[6], false));
                tmp.Archive("Graphics/Other.lax", ("Ignored.lyt", new byte[1], false));
                File.WriteAllText(tmp["Graphics/readme.txt"], "x");
                Directory.CreateDirectory(tmp["Graphics/Sub"]);
                File.WriteAllText(tmp["Graphics/Sub/more.txt"], "xy");
                LaxAexContentSourceProvider archives = new LaxAexContentSourceProvider(LaxAexContentSourceProvider.ContentType.Graphic);

                var contents = archives.GetAllContent(tmp["Graphics"]);

                Assert.Equal(new[] { "Cat.png", "Dog.png" }, contents.Select(c => c.Name));
                Assert.Equal(@"Animals\Cat.png", archives.QualifyPathForMedusa(contents[0].Path, tmp["Graphics"]));
                var category = archives.GetRootCategory(tmp["Graphics"]).GetCategoryChildren().Single(c => c.Name != "Sub");
                Assert.Equal("Animals", category.Name);
                Assert.Equal(new[] { 0, 1 }, category.GetContentChildren().Select(c => c.Index));

                FileSystemContentSourceProvider files = new FileSystemContentSourceProvider(new List<string> { "*.txt", "*.aex" });
                Assert.Equal(new[] { "Animals.aex", "more.txt", "readme.txt" }, files.GetAllContent(tmp["Graphics"]).Select(c => c.Name).OrderBy(n => n));
                var top = files.GetRootCategory(tmp["Graphics"]);
                Assert.Equal(new[] { "readme.txt", "Animals.aex" }, top.GetContentChildren().Select(c => c.Name));
                Assert.Equal(2, top.GetCategoryChildren().Single().GetContentChildren().Single().SizeInBytes);
            }
        }

        [Fact]
        public void QuoteDbBuiltFromRecordsFilesQuotesUnderTypeCategoryAndSubCategory()
        {
            using (TempFolder tmp = new TempFolder())
            {
                var rows = new List<Dictionary<string, string>>
                {
                    Row("Q1", "Birthday", "Friend", "Funny", "Happy\r\nBirthday", "Inside", "1"),
                    Row("Q2", "birthday", "friend", "Funny", "Another year", "", ""),
                    Row("Q3", "Birthday", "", "Funny", "No category", "", ""),
                    Row("Q4", "Birthday", "Friend", "Funny", "", "", ""),
                    Row("Q5", "Birthday", "Friend", "Funny", "Bad tone", "", "9"),
                };
                string db = tmp["Quote.db"];

                List<string> errors = new BuildQuoteDbFromRecordSet(db, new Factory<QuoteItem>(), rows).Build();
                IStorageCategory root = ContentDbLoader.Load(db, new Factory<QuoteItem>());

                Assert.Equal(3, errors.Count);
                Assert.StartsWith("SKU Q3 not addressed", errors[0]);
                Assert.Contains("keyword not supported", errors[2]);
                IStorageCategory funny = root.Child("Card").Child("Birthday").Child("Friend");
                Assert.Equal(new[] { @"Happy\010Birthday\011Inside", @"Another year\011" }, funny.ContentChildren.Select(c => c.Name));
                Assert.True(funny.ContentChildren[0].KeywordSet.Contains(1));
                Assert.Equal(new[] { "Happy\\010Birthday", "Inside" }, ((QuoteItem)funny.ContentChildren[0]).Sections);
            }
        }

        private static Dictionary<string, string> Row(string sku, string category, string subCategory, string type, string title, string insideLeft, string sentiment)
        {
            return new Dictionary<string, string>
            {
                { "SKU", sku }, { "Type", "Card" }, { "Category", category }, { "SubCategory", subCategory }, { "Title", title },
                { "Subtitle", "" }, { "Cover", "" }, { "InsideRight", "" }, { "Tag", "" }, { "InsideBottom", "" },
                { "InsideLeft", insideLeft }, { "SentimentType", sentiment },
            };
        }
    }
}
