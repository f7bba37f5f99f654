/*
 * Handles leaving the sticker page: each override hides the sticker page, shows the target page of
 * the shell and, for targets that receive data, reloads that page with it. Returning true tells
 * the caller the move happened. Going back always leads to the browser page and hands the browser
 * state out through the out parameter. Only the art-studio move can fail, and then it puts the
 * sticker page back on screen.
 */
using System;
using System.Windows;
using MonetData;
using MonetEngine;

namespace AlreVio.StateFlow.States
{
    public class StickerState : ZENMEZOStateBase
    {
        public StickerState(ZENMEZOStateMachine sm) : base(sm)
        {
        }

        protected override bool GotoHomeOverride()
        {
            App.Shell.pageSticker.Visibility = Visibility.Hidden;
            App.Shell.pageHome.Visibility = Visibility.Visible;
            return true;
        }

        protected override bool GotoSearchOverride(object data)
        {
            App.Shell.pageSticker.Visibility = Visibility.Hidden;
            App.Shell.pageSearch.Visibility = Visibility.Visible;
            App.Shell.pageSearch.ReloadSearchPage(data);
            return true;
        }

        protected override bool GotoSavedProjectsOverride(object data)
        {
            App.Shell.pageSticker.Visibility = Visibility.Hidden;
            App.Shell.pageProjects.Visibility = Visibility.Visible;
            App.Shell.pageProjects.ReloadProjectsPage(data);
            return true;
        }

        protected override bool GotoBrowserOverride(object data)
        {
            App.Shell.pageSticker.Visibility = Visibility.Hidden;
            App.Shell.pageBrowser.Visibility = Visibility.Visible;
            App.Shell.pageBrowser.ReloadBrowser(data);
            return true;
        }

        /// <summary>
        /// Back from stickers always lands on the browser; unlike GotoBrowserOverride,
        /// ReloadBrowser is not called, so the browser page is shown without being refreshed.
        /// </summary>
        protected override bool GoBackOverride(out ZENMEZOStateBase state)
        {
            App.Shell.pageSticker.Visibility = Visibility.Hidden;
            App.Shell.pageBrowser.Visibility = Visibility.Visible;
            state = StateMachine.BrowserState;
            return true;
        }

        protected override bool GotoArtStudioOverride(object data)
        {
            App.Shell.pageSticker.Visibility = Visibility.Hidden;
            App.Shell.pageArtStudio.Visibility = Visibility.Visible;
            // If ReloadArtStudio throws, the visibility swap is undone so the sticker page stays
            // up, the exception message is shown, and false reports that the move did not happen.
            try
            {
                App.Shell.pageArtStudio.ReloadArtStudio(data);
                return true;
            }
            catch (Exception ex)
            {
                App.Shell.pageSticker.Visibility = Visibility.Visible;
                App.Shell.pageArtStudio.Visibility = Visibility.Hidden;
                AlreVio.Windows.StyleMessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
