using System;
using System.Windows;
using AlreVio.Windows;

namespace AlreVio.StateFlow.States
{
    /// <summary>
    /// The theme search: each move hides the search page, shows the target page and reloads it
    /// with the data given; searching again runs the new search in place.
    /// </summary>
    public class SearchState : ZENMEZOStateBase
    {
        public SearchState(ZENMEZOStateMachine sm) : base(sm)
        {
        }

        protected override bool GotoHomeOverride()
        {
            App.Shell.pageSearch.Visibility = Visibility.Collapsed;
            App.Shell.pageHome.Visibility = Visibility.Visible;
            return true;
        }

        protected override bool GoBackOverride(out ZENMEZOStateBase state)
        {
            App.Shell.pageSearch.Visibility = Visibility.Collapsed;
            App.Shell.pageHome.Visibility = Visibility.Visible;
            state = StateMachine.HomeState;
            return true;
        }

        protected override bool GotoSearchOverride(object data)
        {
            App.Shell.pageSearch.ReloadSearchPage(data);
            return true;
        }

        protected override bool GotoBrowserOverride(object data)
        {
            App.Shell.pageSearch.Visibility = Visibility.Collapsed;
            App.Shell.pageBrowser.Visibility = Visibility.Visible;
            App.Shell.pageBrowser.ReloadBrowser(data);
            return true;
        }

        protected override bool GotoSavedProjectsOverride(object data)
        {
            App.Shell.pageSearch.Visibility = Visibility.Collapsed;
            App.Shell.pageProjects.Visibility = Visibility.Visible;
            App.Shell.pageProjects.ReloadProjectsPage(data);
            return true;
        }

        protected override bool GotoStickerOverride(object data)
        {
            App.Shell.pageSearch.Visibility = Visibility.Collapsed;
            App.Shell.pageSticker.Visibility = Visibility.Visible;
            try
            {
                App.Shell.pageSticker.ReloadSticker(data);
                return true;
            }
            catch (Exception ex)
            {
                App.Shell.pageSticker.Visibility = Visibility.Hidden;
                App.Shell.pageSearch.Visibility = Visibility.Visible;
                StyleMessageBox.Show(ex.Message);
                return false;
            }
        }

        protected override bool GotoArtStudioOverride(object data)
        {
            App.Shell.pageSearch.Visibility = Visibility.Collapsed;
            App.Shell.pageArtStudio.Visibility = Visibility.Visible;
            try
            {
                App.Shell.pageArtStudio.ReloadArtStudio(data);
                return true;
            }
            catch (Exception ex)
            {
                App.Shell.pageArtStudio.Visibility = Visibility.Collapsed;
                App.Shell.pageSearch.Visibility = Visibility.Visible;
                StyleMessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
