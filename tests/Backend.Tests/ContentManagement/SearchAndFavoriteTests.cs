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
    public class SearchAndFavoriteTests
    {
        private static readonly Dictionary<string, int> Keywords = new Dictionary<string, int>
        {
            { "BIRTHDAY", 0 }, { "HAPPY BIRTHDAY", 1 }, { "CAT", 2 }, { "CATALOG", 3 }, { "été", 4 },
        };

        private static (IStorageCategory root, SearchEngine engine) Load(TempFolder tmp)
        {
            string db = Catalogue.BuildLayoutDb(tmp, "Layout.db", Keywords,
                ("Party.lyt", new[] { 0, 1 }), ("Kitten.lyt", new[] { 0, 2 }), ("Summer.lyt", new[] { 4 }));
            SearchEngine engine = new SearchEngine();
            engine.SetDatabasePath(db);
            return (ContentDbLoader.Load(db, new Factory<LayoutItem>()), engine);
        }

        private static UICategory View(IStorageCategory root)
        {
            UICategory ui = new UICategory { UIName = "All" };
            foreach (IContent c in ((StorageCategory)root).GetContentList(x => true))
                ui.ContentChildren.Add(c);
            return ui;
        }

        [Fact]
        public void SearchMatchesWholeKeywordsAndQuotedPhrasesTogether()
        {
            using (TempFolder tmp = new TempFolder())
            {
                var (root, engine) = Load(tmp);

                Assert.Equal(new[] { "Party.lyt" }, engine.DoSearch(View(root), "birthday \"happy birthday\"").Select(c => c.Name));
                Assert.Equal(new[] { "Kitten.lyt" }, engine.DoSearch(View(root), "  cat\tBIRTHDAY ").Select(c => c.Name));
                Assert.Equal(new[] { "Summer.lyt" }, engine.DoSearch(View(root), "été").Select(c => c.Name));
                Assert.Equal(new List<int> { 2, 3 }, engine.QueryKeywordIDs("ca", false).OrderBy(i => i).ToList());
            }
        }

        [Fact]
        public void SearchWithNoUsableTermFindsNothingAndBlankSearchFindsAll()
        {
            using (TempFolder tmp = new TempFolder())
            {
                var (root, engine) = Load(tmp);

                Assert.Empty(engine.DoSearch(View(root), "dog"));
                Assert.Empty(engine.DoSearch(View(root), "50%"));
                Assert.Null(engine.QueryKeywordIDs("it's", true));
                Assert.Equal(3, engine.DoSearch(View(root), "   ").Count);
                Assert.Equal(new[] { "Kitten.lyt" }, engine.DoSearch(View(root), "", new List<int> { 2, 9 }).Select(c => c.Name));
            }
        }

        [Fact]
        public void ParserKeepsQuotedPhrasesAsOneTermInTextOrder()
        {
            Assert.Equal(new List<string> { "a", "'b c'", "d" }, SearchStringParser.SplitItemsBySearchText("a \"b  c\" d"));
            Assert.Null(SearchStringParser.SplitItemsBySearchText(""));
        }

        [Fact]
        public void FavouritesCarryOverToTheRebuiltCatalogueByPath()
        {
            using (TempFolder tmp = new TempFolder())
            {
                var (oldRoot, _) = Load(tmp);
                string newDb = Catalogue.BuildLayoutDb(tmp, "New.db", Keywords, ("Intro.lyt", new int[0]), ("Kitten.lyt", new[] { 2 }));
                ((LayoutItem)oldRoot.Child("Cards").Child("Birthday").ContentChildren[1]).IsFavorite = true;
                IStorageCategory newRoot = ContentDbLoader.Load(newDb, new Factory<LayoutItem>());

                DatabaseUtility.MergeFavorite((StorageCategory)oldRoot, (StorageCategory)newRoot, newDb);

                var reloaded = ContentDbLoader.Load(newDb, new Factory<LayoutItem>()).Child("Cards").Child("Birthday").ContentChildren.Cast<LayoutItem>();
                Assert.Equal(new[] { false, true }, reloaded.Select(c => c.IsFavorite));
            }
        }

        [Fact]
        public void KeywordIdListIsSortedAndDeltaEncoded()
        {
            List<int> ids = new List<int> { 7, 3, 10 };

            Assert.Equal("3;4;3;", KeywordIdListEncoding.Encode(ids));
            Assert.Equal(new List<int> { 7, 3, 10 }, ids);
            Assert.Equal(new List<int> { 3, 7, 10 }, KeywordIdListEncoding.Decode("3;4;3;"));
            Assert.Equal("", KeywordIdListEncoding.Encode(null));
            Assert.Equal(new List<int> { 3 }, KeywordIdListEncoding.Decode("3;x;"));
            Assert.Null(KeywordIdListEncoding.Decode("x;"));
            Assert.Null(new KeywordSet("").IdSet);
            Assert.False(new KeywordSet("").Contains(3));
        }

        [Fact]
        public void KeywordSetBuiltFromUnsortedIdsFindsEveryId()
        {
            KeywordSet set = new KeywordSet(new List<int> { 7, 3, 10 });

            Assert.True(set.Contains(new List<int> { 3, 7, 10 }, true));
        }

        [Fact]
        public void MissingCatalogueGivesNoKeywordsNoResultsAndIsNotCreated()
        {
            using (TempFolder tmp = new TempFolder())
            {
                string missing = tmp["missing.db"];
                SearchEngine engine = new SearchEngine();
                engine.SetDatabasePath(missing);
                UICategory ui = new UICategory();
                ui.ContentChildren.Add(new LayoutItem { Name = "x", KeywordSet = new KeywordSet("0;") });

                Assert.Empty(DatabaseUtility.LoadAllKeywords(missing));
                Assert.Empty(engine.DoSearch(ui, "birthday"));
                DatabaseUtility.UpdateDbFavField(new List<int> { 1 }, missing, 1);
                Assert.False(File.Exists(missing));
                Assert.False(zlib.ZlibHelper.UnCompressFile(tmp["missing.cti"], missing));
                File.WriteAllBytes(tmp["bad.cti"], new byte[] { 0x78, 0x9C, 1, 2, 3, 4, 5, 6 });
                Assert.False(zlib.ZlibHelper.UnCompressFile(tmp["bad.cti"], missing));
                Assert.False(File.Exists(missing));
            }
        }
    }
}
