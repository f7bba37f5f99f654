using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlreVio;
using Backend.Tests.ContentManagement;
using ContentManagement.Client;
using ContentManagement.Interface;
using Telranix.PrintArtist.InterOp;
using Xunit;

namespace Backend.Tests.ZENMEZO
{
    /// <summary>
    /// The content catalogue shipped with the main program, loaded as the program's loaders load it
    /// (unpacked to the DbPathManager paths), and the content model, search and favourites over it.
    /// </summary>
    [Collection("ZENMEZO ConfigReader")]
    public class ContentTests
    {
        private static readonly object _lock = new object();
        private static IStorageCategory _layout, _blank, _graphic, _quote;

        public ContentTests()
        {
            lock (_lock)
            {
                if (_layout == null)
                {
                    // The program's data folders go to a temporary folder while DbPathManager first
                    // builds its paths (it keeps them for the process).
                    string saved = ConfigReader.SettingsFilePath;
                    string folder = Path.Combine(Path.GetTempPath(), "zenmezo-content-" + Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(folder);
                    string settings = Path.Combine(folder, "settings.xml");
                    File.WriteAllText(settings, "<Configuration><Key name='Settings'><Value name='DataPath'>" + Path.Combine(folder, "data") +
                        "</Value><Value name='ContentTreePath'>" + Path.Combine(folder, "tree") + "</Value></Key></Configuration>");
                    ConfigReader.SettingsFilePath = settings;
                    try
                    {
                        _layout = Load("Layouts/en-US/Layout.cti", DbPathManager.LayoutDatabasePath, new Factory<LayoutItem>());
                        _blank = Load("Layouts - Blanks/en-US/BlankLayout.cti", DbPathManager.BlankLayoutDatabasePath, new Factory<LayoutItem>());
                        _graphic = Load("Graphics/Graphic.cti", DbPathManager.GraphicDatabasePath, new Factory<LayoutItem>());
                        _quote = Load("Quotes/Quote.cti", DbPathManager.QuoteDatabasePath, new QuoteContentFactory());
                    }
                    finally
                    {
                        ConfigReader.SettingsFilePath = saved;
                    }
                }
            }
            ContentRoot.LayoutRoot = _layout;
            ContentRoot.BlankRoot = _blank;
            ContentRoot.GraphicRoot = _graphic;
            ContentRoot.QuoteRoot = _quote;
        }

        /// <summary>The shipped file: beside the program in the test output, else in the source tree.</summary>
        private static string Shipped(string relative)
        {
            string path = Path.Combine(AppContext.BaseDirectory, relative);
            for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); !File.Exists(path) && dir != null; dir = dir.Parent)
                path = Path.Combine(dir.FullName, "AlreVio", "src", "AlreVio", "Content", relative);
            Assert.True(File.Exists(path), relative);
            return path;
        }

        /// <summary>Unpacks a shipped catalogue where the program keeps the user's copy and loads it.</summary>
        private static IStorageCategory Load(string shipped, string userDb, IContentFactory factory)
        {
            string folder = Path.GetDirectoryName(userDb);
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            Assert.True(zlib.ZlibHelper.UnCompressFile(Shipped(shipped), userDb));
            IStorageCategory root = ContentDbLoader.Load(userDb, factory);
            Assert.NotNull(root);
            return root;
        }

        private static List<string> Names(IEnumerable<IContent> contents)
        {
            return contents.Select(c => c.Name).OrderBy(n => n).ToList();
        }

        [Fact]
        public void EveryHomePageCategoryOpensWithItemsOfTheShippedCatalogue()
        {
            Assert.True(ContentRoot.Ready);
            foreach (string category in new[] { SubContentRoot.Birthday, SubContentRoot.Holiday, SubContentRoot.SpecialDay, SubContentRoot.DayByDay, SubContentRoot.OtherProject })
            {
                IStorageCategory sub = SubContentRoot.GetSubLayoutRoot(category);
                Assert.NotNull(sub);
                Assert.NotEmpty(ContentRoot.GenerateUICategory(sub).GetSearchResult(null));
            }

            // Paths below the root, names compared ignoring case; a missing name finds nothing.
            IStorageCategory calendars = SubContentRoot.GetSubLayoutRoot(@"other project\CALENDARS");
            Assert.Equal(new[] { "996P14_942013p.lyt" }, Names(ContentRoot.GenerateUICategory(calendars).GetSearchResult(null)));
            Assert.Null(SubContentRoot.GetSubLayoutRoot(@"Other Project\No Such Category"));
            Assert.Null(SubContentRoot.GetSubLayoutRoot(""));

            // The UI tree mirrors the storage tree, with the storage node behind each category.
            IUICategory birthday = ContentRoot.GenerateUICategory(SubContentRoot.GetSubLayoutRoot(SubContentRoot.Birthday));
            Assert.Equal(new[] { "General", "Kids" }, birthday.CategoryChildren.Select(c => c.UIName).ToArray());
            Assert.Same(birthday, birthday.CategoryChildren[0].UIParent);
            Assert.Null(ContentRoot.GenerateUICategory(null));
        }

        [Fact]
        public void TheSearchEngineFindsItemsCarryingEveryKeywordTyped()
        {
            ZenmezoSearchEngine engine = new ZenmezoSearchEngine(ContentRoot.LayoutRoot);
            IUICategory all = ContentRoot.GenerateUICategory(ContentRoot.LayoutRoot);

            Assert.Equal(new[] { "997H02_962017c.lyt", "997H02_972091c.lyt" }, Names(engine.DoSearch(all, "Christmas")));
            Assert.Equal(new[] { "997H06_962066e.lyt" }, Names(engine.DoSearch(all, "holiday kids")));
            Assert.Empty(engine.DoSearch(all, "nosuchkeyword"));

            // The sticker page's library: the stickers of the sheet's shape.
            IUICategory stickers = ContentRoot.GenerateUICategory(SubContentRoot.GetSubLayoutRoot(SubContentRoot._Sticker));
            Assert.Equal(new[] { "Balloon.lyt", "Star.lyt" }, Names(engine.DoSearch(stickers, engine.QueryKeywordIDs("SmallRound", true))));

            // Only the catalogues' roots have a database.
            Assert.Throws<KeyNotFoundException>(() => new ZenmezoSearchEngine(SubContentRoot.GetSubLayoutRoot(SubContentRoot.Birthday)));
        }

        [Fact]
        public void AFavouriteSetThroughDbAccessorIsReadBack()
        {
            IContent item = SubContentRoot.GetSubLayoutRoot(@"Holiday\Halloween\Kids").ContentChildren.Single();
            try
            {
                DbAccessor.UpdateIsFavorite(item.ID, true, ContentRoot.LayoutRoot);
                IStorageCategory reloaded = ContentDbLoader.Load(DbPathManager.LayoutDatabasePath, new Factory<LayoutItem>());
                List<IContent> favourites = reloaded.GetSearchResult(null).Where(c => ((IFavoriteSupport)c).IsFavorite).ToList();
                Assert.Equal(new[] { item.Name }, Names(favourites));
            }
            finally
            {
                DbAccessor.UpdateIsFavorite(item.ID, false, ContentRoot.LayoutRoot);
            }

            // A category below a root, or one that is no catalogue's root, is refused.
            Assert.Throws<InvalidOperationException>(() => DbAccessor.UpdateIsFavorite(item.ID, true, item.StorageParent));
            Assert.Throws<InvalidOperationException>(() => DbAccessor.UpdateIsFavorite(item.ID, true, new global::ContentManagement.DataModel.StorageCategory()));
        }

        [Fact]
        public void QuotesSplitIntoTheirPartsAndOfferTheTonesTheirCategoryCarries()
        {
            Assert.Equal(new[] { "Humorous", "Inspirational", "Religious", "Sentimental" }, ContentRoot.AvailableQuoteTones.Select(t => t.Name).OrderBy(n => n).ToArray());

            IUICategory quotes = ContentRoot.GenerateUICategory(ContentRoot.QuoteRoot);
            IUICategory birthday = quotes.CategoryChildren.Single(c => c.UIName == "Cards").CategoryChildren.Single(c => c.UIName == "Birthday");
            Assert.Equal(new[] { "Humorous", "Sentimental" }, ContentRoot.GetAvailableTonesInCategory(ContentRoot.AvailableQuoteTones, birthday).Select(t => t.Name).OrderBy(n => n).ToArray());

            QuoteContent quote = (QuoteContent)birthday.GetSearchResult(null).Single(c => c.Name.StartsWith("Thinking"));
            Assert.Equal(new[] { "Thinking of you" + Environment.NewLine + "on your birthday", "", "With love." }, quote.Sections.ToArray());

            // The greeting window's search: the quotes of the category with a selected tone.
            ZenmezoSearchEngine engine = new ZenmezoSearchEngine(ContentRoot.QuoteRoot);
            Assert.Single(engine.DoSearch(birthday, "", new List<int> { 1 }));
        }
    }
}
