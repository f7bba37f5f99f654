/*
 * Handles moves away from the home page on the shared shell. Each transition collapses the home
 * page, shows the target page, and, except for search, hands the transition data to that page's
 * reload method. Each returns true, except when the art studio reload throws: then the visibility
 * swap is undone and false is returned.
 */
using System;
using System.Windows.Controls;
using AlreVio;
using AlreVio.StateFlow.States;
using AlreVio.Windows;

namespace AlreVio.StateFlow.States
{
    public class HomeState : ZENMEZOStateBase
    {

        public HomeState(ZENMEZOStateMachine sm) : base(sm)
        {
        }

        protected override bool GotoBrowserOverride(object data)
        {
            App.Shell.pageHome.Visibility = System.Windows.Visibility.Collapsed;
            App.Shell.pageBrowser.Visibility = System.Windows.Visibility.Visible;
            App.Shell.pageBrowser.ReloadBrowser(data);
            return true;
        }

        protected override bool GotoArtStudioOverride(object data)
        {
            App.Shell.pageHome.Visibility = System.Windows.Visibility.Collapsed;
            App.Shell.pageArtStudio.Visibility = System.Windows.Visibility.Visible;
            // Visibility is swapped before the reload runs, so the catch block must swap it back
            // to leave home showing.
            try
            {
                App.Shell.pageArtStudio.ReloadArtStudio(data);
                return true;
            }
            catch (Exception ex)
            {
                App.Shell.pageHome.Visibility = System.Windows.Visibility.Visible;
                App.Shell.pageArtStudio.Visibility = System.Windows.Visibility.Collapsed;
                // The error is shown to the user instead of being rethrown.
                StyleMessageBox.Show(ex.Message);
                return false;
            }
        }

        protected override bool GotoSearchOverride(object data)
        {
            App.Shell.pageHome.Visibility = System.Windows.Visibility.Collapsed;
            // The data argument is ignored here; the search page is only made visible.
            App.Shell.pageSearch.Visibility = System.Windows.Visibility.Visible;
            return true;
        }

        protected override bool GotoSavedProjectsOverride(object data)
        {
            App.Shell.pageHome.Visibility = System.Windows.Visibility.Collapsed;
            App.Shell.pageProjects.Visibility = System.Windows.Visibility.Visible;
            App.Shell.pageProjects.ReloadProjectsPage(data);
            return true;
        }

    }
}
