/*
 * Handles leaving the email page in the shell's page state machine. Each exit hides the email
 * page, shows the target page and calls LeaveEcardPage; the browser and projects pages are also
 * reloaded with the passed data. Exits other than going back or to the art studio first check
 * CanLeaveEmailState. That check lets the art studio page refuse when the email page was reached
 * from it. Each override returns true when the move happened and false when it was refused or
 * failed.
 */
using AlreVio.StateFlow;
using AlreVio.Windows;
using System;
using System.Windows;
using AlreVio.Windows.CustomDialog;

namespace AlreVio.StateFlow.States
{
    public class EmailState : HCSStateBase
    {
        public EmailState(HCSStateMachine sm)
            : base(sm)
        {
        }

        /// <summary>
        /// Goes back to whichever page matches the From state and returns that state. When From is
        /// none of the four known states, both the returned state and the shown page fall back to
        /// home.
        /// </summary>
        protected override bool GoBackOverride(out HCSStateBase state)
        {
            App.Shell.pageEmail.LeaveEcardPage();
            App.Shell.pageEmail.Visibility = Visibility.Collapsed;
            state = From as HCSStateBase;

            if (From == App.NavigationService.SearchState)
                App.Shell.pageSearch.Visibility = Visibility.Visible;
            else if (From == App.NavigationService.ProjectsState)
                App.Shell.pageProjects.Visibility = Visibility.Visible;
            else if (From == App.NavigationService.ArtStudioState)
                App.Shell.pageArtStudio.Visibility = Visibility.Visible;
            else if (From == App.NavigationService.BrowserState)
                App.Shell.pageBrowser.Visibility = Visibility.Visible;
            else
            {
                state = App.NavigationService.HomeState;
                App.Shell.pageHome.Visibility = Visibility.Visible;
            }

            return true;
        }

        /// <summary>
        /// Shows the art studio before reloading it, with no CanLeave check. LeaveEcardPage runs
        /// only after a successful reload. If the reload throws, both pages get their visibility
        /// back, the message is shown and false keeps the machine in this state.
        /// </summary>
        protected override bool GotoArtStudioOverride(object data)
        {
            App.Shell.pageEmail.Visibility = Visibility.Collapsed;
            App.Shell.pageArtStudio.Visibility = Visibility.Visible;

            try
            {
                App.Shell.pageArtStudio.ReloadArtStudio(data);
                App.Shell.pageEmail.LeaveEcardPage();
                return true;
            }
            catch (Exception e)
            {
                App.Shell.pageEmail.Visibility = Visibility.Visible;
                App.Shell.pageArtStudio.Visibility = Visibility.Collapsed;
                StyleMessageBox.Show(e.Message);
                return false;
            }
        }

        protected override bool GotoBrowserOverride(object data)
        {
            // When the art studio refuses, nothing is changed and the email page stays visible.
            if (!CanLeaveEmailState())
                return false;

            App.Shell.pageEmail.LeaveEcardPage();

            App.Shell.pageEmail.Visibility = Visibility.Collapsed;
            App.Shell.pageBrowser.Visibility = Visibility.Visible;
            App.Shell.pageBrowser.ReloadBrowser(data);
            return true;
        }

        protected override bool GotoHomeOverride()
        {
            if (!CanLeaveEmailState())
                return false;

            App.Shell.pageEmail.LeaveEcardPage();

            App.Shell.pageEmail.Visibility = Visibility.Collapsed;
            App.Shell.pageHome.Visibility = Visibility.Visible;
            return true;
        }

        protected override bool GotoSearchOverride(object data)
        {
            if (!CanLeaveEmailState())
                return false;

            App.Shell.pageEmail.LeaveEcardPage();

            App.Shell.pageEmail.Visibility = Visibility.Collapsed;
            App.Shell.pageSearch.Visibility = Visibility.Visible;
            return true;
        }

        protected override bool GotoSavedProjectsOverride(object data)
        {
            if (!CanLeaveEmailState())
                return false;

            App.Shell.pageEmail.LeaveEcardPage();

            App.Shell.pageEmail.Visibility = Visibility.Collapsed;
            App.Shell.pageProjects.Visibility = Visibility.Visible;
            App.Shell.pageProjects.ReloadProjectsPage(data);
            return true;
        }

        /// <summary>
        /// True whenever the email page was not entered from the art studio. Otherwise the art
        /// studio page decides whether it can be left.
        /// </summary>
        private bool CanLeaveEmailState()
        {
            return From != App.NavigationService.ArtStudioState || App.Shell.pageArtStudio.CanLeave();
        }
    }
}
