using AlreVio.Windows;
using System;
using System.Windows;

namespace AlreVio.StateFlow.States
{
    /// <summary>
    /// The print preview: every way out releases the preview first, hides the print page and shows
    /// the target page.
    /// </summary>
    public class PrintState : ZENMEZOStateBase
    {
        public PrintState(ZENMEZOStateMachine sm) : base(sm)
        {
        }

        /// <summary>
        /// Returns to the page that opened the preview; an unknown origin falls back to the home
        /// page and home state.
        /// </summary>
        protected override bool GoBackOverride(out ZENMEZOStateBase state)
        {
            App.Shell.pagePrint.LeavePreview();
            App.Shell.pagePrint.Visibility = Visibility.Collapsed;

            state = From as ZENMEZOStateBase;

            if (From == App.NavigationService.ArtStudioState)
            {
                App.Shell.pageArtStudio.Visibility = Visibility.Visible;
            }
            else if (From == App.NavigationService.BrowserState)
            {
                App.Shell.pageBrowser.Visibility = Visibility.Visible;
            }
            else if (From == App.NavigationService.SearchState)
            {
                App.Shell.pageSearch.Visibility = Visibility.Visible;
            }
            else if (From == App.NavigationService.ProjectsState)
            {
                App.Shell.pageProjects.Visibility = Visibility.Visible;
            }
            else
            {
                state = App.NavigationService.HomeState;
                App.Shell.pageHome.Visibility = Visibility.Visible;
            }

            return true;
        }

        protected override bool GotoHomeOverride()
        {
            App.Shell.pagePrint.LeavePreview();
            App.Shell.pagePrint.Visibility = Visibility.Collapsed;
            App.Shell.pageHome.Visibility = Visibility.Visible;
            return true;
        }

        protected override bool GotoBrowserOverride(object data)
        {
            App.Shell.pagePrint.LeavePreview();
            App.Shell.pagePrint.Visibility = Visibility.Collapsed;
            App.Shell.pageBrowser.Visibility = Visibility.Visible;
            App.Shell.pageBrowser.ReloadBrowser(data);
            return true;
        }

        protected override bool GotoSearchOverride(object data)
        {
            App.Shell.pagePrint.LeavePreview();
            App.Shell.pagePrint.Visibility = Visibility.Collapsed;
            App.Shell.pageSearch.Visibility = Visibility.Visible;
            return true;
        }

        protected override bool GotoSavedProjectsOverride(object data)
        {
            App.Shell.pagePrint.LeavePreview();
            App.Shell.pagePrint.Visibility = Visibility.Collapsed;
            App.Shell.pageProjects.Visibility = Visibility.Visible;
            App.Shell.pageProjects.ReloadProjectsPage(data);
            return true;
        }

        /// <summary>
        /// The studio is shown before it reloads; a failed reload switches the pages back and keeps
        /// the preview, so the user stays on the print page.
        /// </summary>
        protected override bool GotoArtStudioOverride(object data)
        {
            App.Shell.pagePrint.Visibility = Visibility.Collapsed;
            App.Shell.pageArtStudio.Visibility = Visibility.Visible;
            try
            {
                App.Shell.pageArtStudio.ReloadArtStudio(data);
                App.Shell.pagePrint.LeavePreview();
                return true;
            }
            catch (Exception e)
            {
                App.Shell.pagePrint.Visibility = Visibility.Visible;
                App.Shell.pageArtStudio.Visibility = Visibility.Collapsed;
                StyleMessageBox.Show(e.Message);
                return false;
            }
        }
    }
}
