using System.Collections.Generic;
using PrintArtistNetShell.Keyword;
using Telranix.PrintArtist.UserControls.ElementEditors.Pages;
using Xunit;

namespace Backend.Tests.ZENMEZO
{
    /// <summary>
    /// The rules under the design dialogs that run here: the transparency percentages of the
    /// calendar colour dialogs and the keyword state store.
    /// </summary>
    public class DialogRulesTests
    {
        [Fact]
        public void TransparencyPercentageAndAlphaConvert()
        {
            Assert.Equal(128, CalendarHelper.PercentageToAlpha(50));
            // Percentages outside 0..100 are clamped.
            Assert.Equal(255, CalendarHelper.PercentageToAlpha(-10));
            Assert.Equal(0, CalendarHelper.PercentageToAlpha(150));
            Assert.Equal(25, CalendarHelper.TransparentToPercentage(191));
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
