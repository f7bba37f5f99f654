/*
 * Handles navigation away from the art studio page within the shell's state machine. Each override
 * calls LeaveArtStudio, hides pageArtStudio and shows the target page, then returns true to let
 * the transition go ahead. Going home, going back, and going to the browser, search or saved
 * projects first ask CanLeave and return false to block the move. Email, share and print skip that
 * check. Re-entering the art studio only reloads it with the passed data; any exception becomes a
 * message box and a false result.
 */
using AlreVio.Windows;
using MonetData;
using MonetEngine;
using System;
using System.Windows;

namespace AlreVio.StateFlow.States
{
    public class ArtStudioState : ZENMEZOStateBase
    {
        #region Constructors
        public ArtStudioState(ZENMEZOStateMachine sm) : base(sm) { }
        #endregion Constructors

        #region Base Class Handlers
        protected override bool GotoHomeOverride()
        {
            // Returning before LeaveArtStudio leaves the studio untouched and still visible when
            // the user may not leave.
            if (!App.Shell.pageArtStudio.CanLeave())
                return false;

            App.Shell.pageArtStudio.LeaveArtStudio();
            App.Shell.pageArtStudio.Visibility  = Visibility.Hidden;
            App.Shell.pageHome.Visibility       = Visibility.Visible;

            return true;
        }
        /// <summary>
        /// Brings back the page of the state that led here (From) by comparing it against the
        /// NavigationService states. For example, arriving from search makes pageSearch visible and
        /// returns From as the new state.
        /// </summary>
        protected override bool GoBackOverride(out ZENMEZOStateBase state)
        {
            if (!App.Shell.pageArtStudio.CanLeave())
            {
                // The out parameter must be assigned on every path, so a refused move reports null
                // along with false.
                state = null;
                return false;
            }

            App.Shell.pageArtStudio.LeaveArtStudio();
            App.Shell.pageArtStudio.Visibility = Visibility.Hidden;

            state = From as ZENMEZOStateBase;

            if (From == App.NavigationService.BrowserState)
            {
                App.Shell.pageBrowser.Visibility = Visibility.Visible;
            }
            else if (From == App.NavigationService.SearchState)
            {
                App.Shell.pageSearch.Visibility = Visibility.Visible;
            }
            else if (From == App.NavigationService.StickerState)
            {
                App.Shell.pageSticker.Visibility = Visibility.Visible;
            }
            else if (From == App.NavigationService.ProjectsState)
            {
                App.Shell.pageProjects.Visibility = Visibility.Visible;
            }
            else
            {
                // Any origin not matched above, including home itself, falls back to HomeState and
                // the home page so the out state always has a visible page.
                state = App.NavigationService.HomeState;
                App.Shell.pageHome.Visibility = Visibility.Visible;
            }

            return true;
        }

        protected override bool GotoBrowserOverride(object data)
        {
            if (!App.Shell.pageArtStudio.CanLeave())
                return false;

            App.Shell.pageArtStudio.LeaveArtStudio();
            App.Shell.pageArtStudio.Visibility = Visibility.Hidden;
            App.Shell.pageBrowser.Visibility = Visibility.Visible;
            // The page is made visible before it reloads, and the caller's data is passed straight
            // through.
            App.Shell.pageBrowser.ReloadBrowser(data);

            return true;
        }
        protected override bool GotoEmailOverride(object data)
        {
            App.Shell.pageArtStudio.LeaveArtStudio();
            App.Shell.pageArtStudio.Visibility = Visibility.Hidden;
            // Email and share use the same page; only the mode flag differs (true here, false in
            // GotoShareOverride).
            App.Shell.pageEmail.setEmailPageMode(true);
            App.Shell.pageEmail.Visibility = Visibility.Visible;
            App.Shell.pageEmail.ReloadEcardPage(data);

            return true;
        }
        protected override bool GotoShareOverride(object data)
        {
            App.Shell.pageArtStudio.LeaveArtStudio();
            App.Shell.pageArtStudio.Visibility  = Visibility.Hidden;
            App.Shell.pageEmail.setEmailPageMode(false);
            App.Shell.pageEmail.Visibility      = Visibility.Visible;
            App.Shell.pageEmail.ReloadEcardPage(data);

            return true;
        }
        protected override bool GotoPrintOverride(object data)
        {
            App.Shell.pageArtStudio.LeaveArtStudio();
            App.Shell.pageArtStudio.Visibility  = Visibility.Hidden;
            App.Shell.pagePrint.Visibility      = Visibility.Visible;
            // Data that is not a MonetView reaches ReloadPrintPreview as null.
            App.Shell.pagePrint.ReloadPrintPreview(data as MonetView);

            return true;
        }
        protected override bool GotoSearchOverride(object data)
        {
            if (!App.Shell.pageArtStudio.CanLeave())
                return false;

            App.Shell.pageArtStudio.LeaveArtStudio();
            App.Shell.pageArtStudio.Visibility = Visibility.Hidden;
            App.Shell.pageSearch.Visibility = Visibility.Visible;

            return true;
        }

        protected override bool GotoSavedProjectsOverride(object data)
        {
            if (!App.Shell.pageArtStudio.CanLeave())
                return false;

            App.Shell.pageArtStudio.LeaveArtStudio();
            App.Shell.pageArtStudio.Visibility = Visibility.Hidden;
            App.Shell.pageProjects.Visibility = Visibility.Visible;
            // The projects page reloads with the caller's data once it is visible.
            App.Shell.pageProjects.ReloadProjectsPage(data);

            return true;
        }

        protected override bool GotoArtStudioOverride(object data)
        {
            try
            {
                // The studio is already showing, so only its content is reloaded and no page
                // visibility changes.
                App.Shell.pageArtStudio.ReloadArtStudio(data);
                return true;
            }
            catch (Exception e)
            {
                // A failed reload is shown to the user and reported as a refused transition
                // instead of propagating.
                StyleMessageBox.Show(e.Message);
                return false;
            }
        }
        #endregion Base Class Handlers
    }
}
