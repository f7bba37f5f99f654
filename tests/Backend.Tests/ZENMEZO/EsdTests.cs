using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using AlreVio;
using Backend.Tests.ContentManagement;
using ContentManagement.Client;
using ContentManagement.DataModel;
using ContentManagement.Interface;
using PAShell.Feature.Analyse;
using Telranix.PrintArtist.InterOp;
using Xunit;

namespace Backend.Tests.ZENMEZO
{
    /// <summary>
    /// The content updates of the main program: the update processors and their freshness marks,
    /// unpacking an update into a catalogue, merging card packs, and the template analyser's
    /// helpers. (The web service proxy needs System.Web.Services, which .NET 10 lacks.)
    /// </summary>
    [Collection("ZENMEZO ConfigReader")]
    public class EsdTests : IDisposable
    {
        private readonly TempFolder _tmp = new TempFolder();
        private readonly string _savedSettingsPath = ConfigReader.SettingsFilePath;

        public EsdTests()
        {
            // The installation and the user's content tree of the program, both in the temporary folder.
            Directory.CreateDirectory(_tmp["install"]);
            string settings = _tmp["ZENMEZO.config.xml"];
            File.WriteAllText(settings, "<Configuration>" +
                "<Key name=''><Value name='InstallPath'>" + _tmp["install"] + Path.DirectorySeparatorChar + "</Value></Key>" +
                "<Key name='Settings'><Value name='DataPath'>" + _tmp["data"] + "</Value><Value name='ContentTreePath'>" + _tmp["tree"] + "</Value></Key>" +
                "</Configuration>");
            ConfigReader.SettingsFilePath = settings;
        }

        public void Dispose()
        {
            ConfigReader.SettingsFilePath = _savedSettingsPath;
            _tmp.Dispose();
        }

        /// <summary>Records the update calls a load processor makes.</summary>
        private class RecordingUpdater : IUpdateContentProcessor
        {
            public readonly List<string> Calls = new List<string>();

            public bool Update(string userfilepath, string sourcefilepath, bool markconfig, int productID)
            {
                Calls.Add(userfilepath + "|" + sourcefilepath + "|" + markconfig + "|" + productID);
                return true;
            }
        }

        private static byte[] Mark(string updatePath)
        {
            return File.ReadAllBytes(updatePath + ".config");
        }

        [Fact]
        public void LocalUpdateCopiesAChangedInstalledFileAndMarksItFresh()
        {
            string source = Path.Combine("Graphics", "Graphic.cti");
            Directory.CreateDirectory(_tmp["install/Graphics"]);
            File.WriteAllBytes(_tmp["install/Graphics/Graphic.cti"], new byte[] { 1, 2, 3 });
            string user = _tmp["Graphic.cti"];
            UpdateFromLocalProcessor local = new UpdateFromLocalProcessor();

            Assert.True(local.Update(user, source, true, 0));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(user));
            Assert.Equal(new byte[] { 1 }, Mark(user));

            // Once unpacked (mark 0), the same file is not copied or marked again.
            File.WriteAllBytes(user + ".config", new byte[] { 0 });
            Assert.True(local.Update(user, source, true, 0));
            Assert.Equal(new byte[] { 0 }, Mark(user));

            // A changed installed file replaces the user's copy.
            File.WriteAllBytes(_tmp["install/Graphics/Graphic.cti"], new byte[] { 4 });
            Assert.True(local.Update(user, source, false, 0));
            Assert.Equal(new byte[] { 4 }, File.ReadAllBytes(user));
            Assert.Equal(new byte[] { 0 }, Mark(user));

            // Without an installed file the user's copy stays as it is.
            Assert.True(local.Update(user, Path.Combine("Graphics", "None.cti"), true, 0));
            Assert.Equal(new byte[] { 4 }, File.ReadAllBytes(user));
        }

        [Fact]
        public void FreshUpdateIsUnpackedIntoTheCatalogueOnceAndThenRefreshed()
        {
            string userDb = Path.Combine(ConfigReader.GetContentTreePath(), "Graphic.cti");
            string update = ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(userDb);
            Assert.Equal(Path.Combine(ConfigReader.GetContentTreeUpdatesFolder(), "Graphic.cti"), update);
            Assert.False(ZENMEZOContentAsyncLoader.HasPendingUpdates());

            string first = Catalogue.BuildLayoutDb(_tmp, "first.db", new Dictionary<string, int> { { "CAT", 0 } }, ("Cat.jpg", new[] { 0 }));
            zlib.ZlibHelper.CompressFile(first, update);
            File.WriteAllBytes(update + ".config", new byte[] { 1 });
            Assert.True(ZENMEZOContentAsyncLoader.HasPendingUpdates());

            RecordingUpdater updater = new RecordingUpdater();
            new NativeContentLoadProcessor(userDb, @"Graphics\", updater, new Factory<LayoutItem>()).Execute();

            IStorageCategory root = ContentDbLoader.Load(userDb, new Factory<LayoutItem>());
            Assert.Equal("Cat.jpg", root.Child("Cards").Child("Birthday").ContentChildren.Single().Name);
            Assert.Equal(new byte[] { 0 }, Mark(update));
            Assert.False(ZENMEZOContentAsyncLoader.HasPendingUpdates());
            // The update file existed, so it was fetched only after loading, for the next start.
            Assert.Equal(new[] { update + "|Graphics\\Graphic.cti|True|" + ConfigReader.ProductID }, updater.Calls);

            // An update that is not marked fresh is not unpacked over the catalogue.
            string second = Catalogue.BuildLayoutDb(_tmp, "second.db", new Dictionary<string, int> { { "DOG", 0 } }, ("Dog.jpg", new[] { 0 }));
            zlib.ZlibHelper.CompressFile(second, update);
            new NativeContentLoadProcessor(userDb, @"Graphics\", updater, new Factory<LayoutItem>()).Execute();
            root = ContentDbLoader.Load(userDb, new Factory<LayoutItem>());
            Assert.Equal("Cat.jpg", root.Child("Cards").Child("Birthday").ContentChildren.Single().Name);

            // Marked fresh, it replaces the catalogue at the next load.
            File.WriteAllBytes(update + ".config", new byte[] { 1 });
            new NativeContentLoadProcessor(userDb, @"Graphics\", updater, new Factory<LayoutItem>()).Execute();
            root = ContentDbLoader.Load(userDb, new Factory<LayoutItem>());
            Assert.Equal("Dog.jpg", root.Child("Cards").Child("Birthday").ContentChildren.Single().Name);
        }

        [Fact]
        public void MissingCatalogueIsFetchedBeforeLoadingAndADamagedUpdateLoadsNothing()
        {
            string userDb = Path.Combine(ConfigReader.GetContentTreePath(), "Quote.cti");
            string update = ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(userDb);
            RecordingUpdater updater = new RecordingUpdater();

            // No update and no catalogue: the update is asked for first, and again after the load.
            new NativeContentLoadProcessor(userDb, @"Quotes\", updater, new Factory<LayoutItem>()).Execute();
            Assert.Equal(2, updater.Calls.Count);
            Assert.False(File.Exists(userDb));

            File.WriteAllBytes(update, Encoding.ASCII.GetBytes("not zlib data"));
            File.WriteAllBytes(update + ".config", new byte[] { 1 });
            new NativeContentLoadProcessor(userDb, @"Quotes\", updater, new Factory<LayoutItem>()).Execute();
            Assert.False(File.Exists(userDb));
        }

        [Fact]
        public void DownloadedCardPackIsMergedIntoTheLayoutCatalogue()
        {
            string userDb = Path.Combine(ConfigReader.GetContentTreePath(), "Layout.cti");
            string update = ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(userDb);
            string pack = ZENMEZOContentAsyncLoader.Utility.GetUpdatePath("Layout_1.cti");
            string main = Catalogue.BuildLayoutDb(_tmp, "main.db", new Dictionary<string, int> { { "CAT", 0 }, { "DOG", 1 } }, ("Main.lyt", new[] { 0, 1 }));
            string packDb = Catalogue.BuildLayoutDb(_tmp, "pack.db", new Dictionary<string, int> { { "DOG", 0 }, { "FISH", 1 } }, ("Fish.lyt", new[] { 0, 1 }));
            zlib.ZlibHelper.CompressFile(main, update);
            zlib.ZlibHelper.CompressFile(packDb, pack);
            File.WriteAllBytes(update + ".config", new byte[] { 1 });
            File.WriteAllBytes(pack + ".config", new byte[] { 1 });

            new LayoutContentLoadProcessor(userDb, @"Layouts\en-US\", new RecordingUpdater(), new Factory<LayoutItem>()).Execute();

            IStorageCategory root = ContentDbLoader.Load(userDb, new Factory<LayoutItem>());
            IContent mainCard = root.Child("Cards").Child("Birthday").ContentChildren.Single();
            Assert.Equal("Main.lyt", mainCard.Name);
            Assert.Equal(0, mainCard.PackID);
            IContent fish = root.Child("Card Pack").Child("Layout").Child("Cards").Child("Birthday").ContentChildren.Single();
            Assert.Equal("Fish.lyt", fish.Name);
            Assert.Equal(1, fish.PackID);
            // the pack's keywords are remapped onto the main list, new ones appended
            Assert.Equal(new List<int> { 1, 2 }, ((KeywordSet)fish.KeywordSet).IdSet);
            Assert.Equal(new Dictionary<string, int> { { "CAT", 0 }, { "DOG", 1 }, { "FISH", 2 } }, DatabaseUtility.LoadAllKeywords(userDb));
            Assert.Equal(new byte[] { 0 }, Mark(update));
            Assert.Equal(new byte[] { 0 }, Mark(pack));
        }

        [Fact]
        public void ACardPackThatCannotBeMergedLeavesTheLayoutCatalogueAsItWas()
        {
            string userDb = Path.Combine(ConfigReader.GetContentTreePath(), "Layout.cti");
            string update = ZENMEZOContentAsyncLoader.Utility.GetUpdatePath(userDb);
            string pack = ZENMEZOContentAsyncLoader.Utility.GetUpdatePath("Layout_1.cti");
            string local = Catalogue.BuildLayoutDb(_tmp, "local.db", new Dictionary<string, int> { { "CAT", 0 } }, ("Old.lyt", new[] { 0 }));
            string main = Catalogue.BuildLayoutDb(_tmp, "main.db", new Dictionary<string, int> { { "CAT", 0 } }, ("Main.lyt", new[] { 0 }));
            File.Copy(local, userDb);
            zlib.ZlibHelper.CompressFile(main, update);
            File.WriteAllBytes(pack, Encoding.ASCII.GetBytes("not zlib data"));
            File.WriteAllBytes(update + ".config", new byte[] { 1 });
            File.WriteAllBytes(pack + ".config", new byte[] { 1 });

            new LayoutContentLoadProcessor(userDb, @"Layouts\en-US\", new RecordingUpdater(), new Factory<LayoutItem>()).Execute();

            Assert.True(File.Exists(userDb));
            IStorageCategory root = ContentDbLoader.Load(userDb, new Factory<LayoutItem>());
            Assert.Equal("Old.lyt", root.Child("Cards").Child("Birthday").ContentChildren.Single().Name);
        }

        [Fact]
        public void CardPackItemsJoinTheMatchingBrowserCategory()
        {
            StorageCategory root = new StorageCategory { Name = "Layout" };
            StorageCategory cards = Add(root, "Cards");
            StorageCategory birthday = Add(cards, "Birthday");
            StorageCategory packRoot = Add(root, "Card Pack");
            StorageCategory packBirthday = Add(Add(Add(packRoot, "Spring"), "Cards"), "Birthday");
            StorageCategory teen = Add(packBirthday, "Teen");
            Add(Add(Add(packRoot, "Summer"), "Cards"), "Holiday").ContentChildren.Add(new LayoutItem { Name = "Beach.lyt" });
            packBirthday.ContentChildren.Add(new LayoutItem { Name = "Balloon.lyt" });
            teen.ContentChildren.Add(new LayoutItem { Name = "Skate.lyt" });

            ZenmezoCategory ui = new ZenmezoCategory { UIName = "Birthday" };
            ui.CategoryChildren.Add(new ZenmezoCategory { UIName = "Zoo", UIParent = ui });
            MergePackUtility.Execute(ui, birthday);

            Assert.Equal(new[] { "Balloon.lyt" }, ui.ContentChildren.Select(c => c.Name));
            Assert.Equal(new[] { "Teen", "Zoo" }, ui.CategoryChildren.Select(c => c.UIName));
            Assert.Same(ui, ui.CategoryChildren[0].UIParent);
            Assert.Equal(new[] { "Skate.lyt" }, ui.CategoryChildren[0].ContentChildren.Select(c => c.Name));

            // The pack root itself, and a catalogue with two pack roots, merge nothing.
            ZenmezoCategory other = new ZenmezoCategory { UIName = "Card Pack" };
            MergePackUtility.Execute(other, packRoot);
            Add(root, "Card Pack");
            MergePackUtility.Execute(other, birthday);
            Assert.Empty(other.ContentChildren);
            Assert.Empty(other.CategoryChildren);
        }

        private static StorageCategory Add(StorageCategory parent, string name)
        {
            StorageCategory child = new StorageCategory { Name = name, StorageParent = parent };
            parent.StorageCategoryChildren.Add(child);
            return child;
        }

        [Fact]
        public void TemplateStyleStreamGivesItsFontName()
        {
            string property = "<Property><fontname Type=\"String\"> Arial Narrow </fontname><size Type=\"Int\">12</size></Property>";
            string hex = BitConverter.ToString(Encoding.Unicode.GetBytes(property)).Replace("-", "");
            string base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(property));

            Assert.Equal("Arial Narrow", TemplateAnalyserHelper.GetFontNameFromStylePropSetStream(hex));
            Assert.Equal("Arial Narrow", TemplateAnalyserHelper.GetFontNameFromStylePropSetStream(base64));
            Assert.Equal("", TemplateAnalyserHelper.GetFontNameFromStylePropSetStream("00FF00FF"));
            Assert.Equal("", TemplateAnalyserHelper.GetFontNameFromStylePropSetStream(""));
        }

        [Fact]
        public void TemplateCheckNeedsAnExistingSourceAndTheFoldersOfItsChecks()
        {
            Directory.CreateDirectory(_tmp["templates"]);
            AnalyseParam param = new AnalyseParam { SourcePath = _tmp["none"], DestinPath = _tmp["report.txt"] };
            string reason;

            Assert.False(param.CheckValid(out reason));
            Assert.Equal("Empty source", reason);
            param.SourcePath = _tmp["templates"];
            param.CheckMissingFonts = true;
            param.FontPath = _tmp["fonts"];
            Assert.False(param.CheckValid(out reason));
            File.WriteAllText(_tmp["fonts"], "");
            Assert.True(param.CheckValid(out reason));
            Assert.Equal("", reason);
        }
    }
}
