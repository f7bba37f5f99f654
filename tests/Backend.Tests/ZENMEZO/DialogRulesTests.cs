using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Backend.Tests.ContentManagement;
using AexReader;
using ContentManagement.Client;
using ContentManagement.Interface;
using PrintArtistNetShell.Keyword;
using PrintArtistNetShell.Windows;
using Telranix.PrintArtist.UserControls.ElementEditors.Pages;
using Xunit;

namespace Backend.Tests.ZENMEZO
{
    /// <summary>
    /// The rules under the design dialogs that run here: the kid lock / kid stuff settings, the
    /// transparency percentages of the calendar colour dialogs, the keyword state store and the
    /// shipped archives the shape and photo frame pickers list.
    /// </summary>
    [Collection("ZENMEZO KidLock")]
    public class DialogRulesTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "DialogRulesTests_" + Guid.NewGuid().ToString("N"));
        private readonly string _savedPath = KidLockSettings.FilePath;

        public DialogRulesTests()
        {
            KidLockSettings.FilePath = Path.Combine(_folder, "KidLock.xml");
        }

        public void Dispose()
        {
            KidLockSettings.FilePath = _savedPath;
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }

        [Fact]
        public void KidLockSettingsAreKeptAndReadBack()
        {
            KidLockSettings settings = KidLockSettings.Current;
            Assert.False(settings.IsLocked);
            settings.Password = "s3cret";
            settings.Reminder = "the cat";
            settings.KidStuffOn = true;
            settings.SetCategoryOn("Holiday", false);
            settings.Save();

            KidLockSettings.FilePath = KidLockSettings.FilePath;   // forget the loaded settings
            KidLockSettings read = KidLockSettings.Current;
            Assert.True(read.IsLocked);
            Assert.Equal("s3cret", read.Password);
            Assert.Equal("the cat", read.Reminder);
            Assert.True(read.KidStuffOn);
            Assert.False(read.IsCategoryOn("Holiday"));
            Assert.True(read.IsCategoryOn("Birthday"));
        }

        [Theory]
        [InlineData("Other Project", true)]
        [InlineData("Other Project\\3D Projects", false)]
        [InlineData("other project\\3d projects\\Boxes", false)]
        [InlineData("Other Project\\Photo Cards", true)]
        [InlineData("Holiday\\Christmas", false)]
        [InlineData("", true)]
        [InlineData(null, true)]
        public void ACategoryIsOffWithTheCategoriesAboveIt(string path, bool on)
        {
            KidLockSettings settings = new KidLockSettings();
            settings.SetCategoryOn("Other Project\\3D Projects", false);
            settings.SetCategoryOn("Holiday", false);
            Assert.Equal(on, settings.IsCategoryOn(path));

            settings.SetCategoryOn("holiday", true);
            Assert.True(settings.IsCategoryOn("Holiday\\Christmas"));
        }

        [Fact]
        public void MissingOrDamagedSettingsFileMeansNoLock()
        {
            Assert.False(KidLockSettings.Load(Path.Combine(_folder, "none.xml")).IsLocked);

            Directory.CreateDirectory(_folder);
            string damaged = Path.Combine(_folder, "damaged.xml");
            File.WriteAllText(damaged, "<KidLock><Password>abc");
            KidLockSettings settings = KidLockSettings.Load(damaged);
            Assert.False(settings.IsLocked);
            Assert.False(settings.KidStuffOn);
            Assert.True(settings.IsCategoryOn("Birthday"));
        }

        [Theory]
        [InlineData(0, 255)]
        [InlineData(100, 0)]
        [InlineData(50, 128)]
        [InlineData(-10, 255)]
        [InlineData(150, 0)]
        public void TransparencyPercentageGivesAlpha(int percent, int alpha)
        {
            Assert.Equal(alpha, CalendarHelper.PercentageToAlpha(percent));
        }

        [Theory]
        [InlineData(255, 0)]
        [InlineData(0, 100)]
        [InlineData(128, 50)]
        [InlineData(191, 25)]
        public void AlphaGivesTransparencyPercentage(int alpha, int percent)
        {
            Assert.Equal(percent, CalendarHelper.TransparentToPercentage((byte)alpha));
            Assert.Equal(percent, CalendarHelper.TransparentToPercentage(CalendarHelper.PercentageToAlpha(percent)));
        }

        /// <summary>
        /// The pickers list the graphics catalogue's items of the archive (ConfigReader's
        /// BasicShapesFile / PhotoFramesFile): the category of that name has items, and the archive
        /// beside the program holds each one, in catalogue order.
        /// </summary>
        [Theory]
        [InlineData("Basic Shapes.aex")]
        [InlineData("Photo Frames.aex")]
        public void TheShapeAndPhotoFramePickersFindTheirItemsInTheShippedArchive(string archive)
        {
            Directory.CreateDirectory(_folder);
            string db = Path.Combine(_folder, "Graphic.db");
            Assert.True(zlib.ZlibHelper.UnCompressFile(Path.Combine(AppContext.BaseDirectory, "Graphics", "Graphic.cti"), db));
            IStorageCategory category = ContentDbLoader.Load(db, new Factory<LayoutItem>()).StorageCategoryChildren
                .Single(c => c.Name + ".aex" == archive);
            List<string> names = category.ContentChildren.Select(c => c.Name).ToList();

            Assert.NotEmpty(names);
            Assert.Equal(names, AexProcessor.GetImageRecordList(Path.Combine(AppContext.BaseDirectory, "Graphics", archive)).Select(r => r.Name));
        }

        [Fact]
        public void KeywordStoreKeepsTheFirstStateAndHandsItOn()
        {
            KeywordState.KeywordsStateStore store = new KeywordState.KeywordsStateStore();

            // An unknown keyword without a state is stored as disabled, and the caller learns it.
            KeywordState birthday = new KeywordState { Keyword = "Birthday", State = KeywordState.UsageState.None };
            store.Synchronize(birthday);
            Assert.Equal(KeywordState.UsageState.Disabled, birthday.State);

            // A state that is set is stored (keywords compare without case) ...
            store.Synchronize(new KeywordState { Keyword = "BIRTHDAY", State = KeywordState.UsageState.Enabled });
            // ... and handed to the next object that asks with no state.
            KeywordState asked = new KeywordState { Keyword = "birthday", State = KeywordState.UsageState.None };
            store.Synchronize(new List<KeywordState> { asked, null, new KeywordState() });
            Assert.Equal(KeywordState.UsageState.Enabled, asked.State);

            // Unmanaged keywords start over.
            store.Unmanage("Birthday");
            KeywordState again = new KeywordState { Keyword = "Birthday", State = KeywordState.UsageState.None };
            store.Synchronize(again);
            Assert.Equal(KeywordState.UsageState.Disabled, again.State);
        }
    }
}
