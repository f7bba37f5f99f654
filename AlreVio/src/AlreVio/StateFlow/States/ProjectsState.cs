using System;
using System.Windows;
using AlreVio.Windows;

namespace AlreVio.StateFlow.States
{
    /// <summary>
    /// The saved projects page: each move hides it, shows the target page and reloads it with
    /// the data given; going to saved projects again lists the folder anew.
    /// </summary>
    public class ProjectsState : ZENMEZOStateBase
    {
        public ProjectsState(ZENMEZOStateMachine sm) : base(sm)
        {
        }

        protected override bool GotoHomeOverride()
        {
            App.Shell.pageProjects.Visibility = Visibility.Collapsed;
            App.Shell.pageHome.Visibility = Visibility.Visible;
            return true;
        }

        protected override bool GoBackOverride(out ZENMEZOStateBase state)
        {
            App.Shell.pageProjects.Visibility = Visibility.Collapsed;
            App.Shell.pageHome.Visibility = Visibility.Visible;
            state = StateMachine.HomeState;
            return true;
        }

        protected override bool GotoSavedProjectsOverride(object data)
        {
            App.Shell.pageProjects.ReloadProjectsPage(data);
            return true;
        }

        protected override bool GotoBrowserOverride(object data)
        {
            App.Shell.pageProjects.Visibility = Visibility.Collapsed;
            App.Shell.pageBrowser.Visibility = Visibility.Visible;
            App.Shell.pageBrowser.ReloadBrowser(data);
            return true;
        }

        protected override bool GotoSearchOverride(object data)
        {
            App.Shell.pageProjects.Visibility = Visibility.Collapsed;
            App.Shell.pageSearch.Visibility = Visibility.Visible;
            App.Shell.pageSearch.ReloadSearchPage(data);
            return true;
        }

        protected override bool GotoArtStudioOverride(object data)
        {
            App.Shell.pageProjects.Visibility = Visibility.Collapsed;
            App.Shell.pageArtStudio.Visibility = Visibility.Visible;
            // A project that fails to open leaves the list shown.
            try
            {
                App.Shell.pageArtStudio.ReloadArtStudio(data);
                return true;
            }
            catch (Exception ex)
            {
                App.Shell.pageArtStudio.Visibility = Visibility.Collapsed;
                App.Shell.pageProjects.Visibility = Visibility.Visible;
                StyleMessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
