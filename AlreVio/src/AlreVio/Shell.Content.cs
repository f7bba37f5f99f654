using System.Windows;

namespace AlreVio
{
    /// <summary>
    /// The category items of the main menu: each opens the content browser on its category of the
    /// layout catalogue (NavigateToBrowser checks the content is ready and the category is on).
    /// </summary>
    public partial class Shell
    {
        /// <summary>
        /// A category under "Other Project", e.g. "Other Project\Calendars".
        /// </summary>
        private static string OtherProjectCategory(string name)
        {
            return SubContentRoot.OtherProject + @"\" + name;
        }

        private void birthdays_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(SubContentRoot.Birthday);
            e.Handled = true;
        }

        private void holidays_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(SubContentRoot.Holiday);
            e.Handled = true;
        }

        private void special_days_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(SubContentRoot.SpecialDay);
            e.Handled = true;
        }

        private void day_by_day_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(SubContentRoot.DayByDay);
            e.Handled = true;
        }

        private void CardPacks_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(ContentRoot.CardPackCategoryName);
            e.Handled = true;
        }

        private void Ecards_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Ecards"));
            e.Handled = true;
        }

        private void ThreeDProjects_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("3D Projects"));
            e.Handled = true;
        }

        private void Announcements_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Announcements"));
            e.Handled = true;
        }

        private void Bookmarks_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Bookmarks"));
            e.Handled = true;
        }

        private void Business_Cards_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Business Cards"));
            e.Handled = true;
        }

        private void Calendars_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Calendars"));
            e.Handled = true;
        }

        private void Certificates_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Certificates"));
            e.Handled = true;
        }

        private void Coloring_Cards_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Coloring Cards"));
            e.Handled = true;
        }

        private void Envelopes_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Envelopes"));
            e.Handled = true;
        }

        private void FamilyTrees_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Family Trees"));
            e.Handled = true;
        }

        private void Gift_Tags_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Gift Tags"));
            e.Handled = true;
        }

        private void Holiday_Newsletters_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Holiday Newsletters"));
            e.Handled = true;
        }

        private void Invitations_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Invitations"));
            e.Handled = true;
        }

        private void Labels_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Labels"));
            e.Handled = true;
        }

        private void Matching_Sets_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Matching Sets"));
            e.Handled = true;
        }

        private void Note_Cards_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Note Cards"));
            e.Handled = true;
        }

        private void Ornaments_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Ornaments"));
            e.Handled = true;
        }

        private void Party_Sets_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Party Sets"));
            e.Handled = true;
        }

        private void Photo_Cards_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Photo Cards"));
            e.Handled = true;
        }

        private void Photo_Collages_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Photo Collages"));
            e.Handled = true;
        }

        private void Photo_Frames_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Photo Frames"));
            e.Handled = true;
        }

        private void Post_Cards_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Post Cards"));
            e.Handled = true;
        }

        private void Puzzles_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Puzzles"));
            e.Handled = true;
        }

        private void Recipe_Cards_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Recipe Cards"));
            e.Handled = true;
        }

        private void School_Signs_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("School Signs"));
            e.Handled = true;
        }

        private void Scrapbook_Pages_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Scrapbook Pages"));
            e.Handled = true;
        }

        private void Stationery_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(OtherProjectCategory("Stationery"));
            e.Handled = true;
        }

        private void Stickers_Click(object sender, RoutedEventArgs e)
        {
            NavigateToBrowser(SubContentRoot._Sticker);
            e.Handled = true;
        }
    }
}
