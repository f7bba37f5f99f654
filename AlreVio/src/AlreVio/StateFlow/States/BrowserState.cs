using System;
using System.Windows;
using AlreVio.Windows;

namespace AlreVio.StateFlow.States
{
    /// <summary>
    /// The content browser: each move hides the browser page, shows the target page and reloads
    /// it with the data given; going to the browser again reloads it with the new category.
    /// </summary>
    public class BrowserState : ZENMEZOStateBase
    {
        public BrowserState(ZENMEZOStateMachine sm) : base(sm)
        {
        }

        protected override bool GotoHomeOverride()
        {
            App.Shell.pageBrowser.Visibility = Visibility.Collapsed;
            App.Shell.pageHome.Visibility = Visibility.Visible;
            return true;
        }

        protected override bool GoBackOverride(out ZENMEZOStateBase state)
        {
            App.Shell.pageBrowser.Visibility = Visibility.Collapsed;
            App.Shell.pageHome.Visibility = Visibility.Visible;
            state = StateMachine.HomeState;
            return true;
        }

        protected override bool GotoBrowserOverride(object data)
        {
            App.Shell.pageBrowser.ReloadBrowser(data);
            return true;
        }

        protected override bool GotoSearchOverride(object data)
        {
            App.Shell.pageBrowser.Visibility = Visibility.Collapsed;
            App.Shell.pageSearch.Visibility = Visibility.Visible;
            App.Shell.pageSearch.ReloadSearchPage(data);
            return true;
        }

        protected override bool GotoSavedProjectsOverride(object data)
        {
            App.Shell.pageBrowser.Visibility = Visibility.Collapsed;
            App.Shell.pageProjects.Visibility = Visibility.Visible;
            App.Shell.pageProjects.ReloadProjectsPage(data);
            return true;
        }

        protected override bool GotoStickerOverride(object data)
        {
            App.Shell.pageBrowser.Visibility = Visibility.Collapsed;
            App.Shell.pageSticker.Visibility = Visibility.Visible;
            // A sheet that fails to load leaves the browser shown, as the art studio move does.
            try
            {
                App.Shell.pageSticker.ReloadSticker(data);
                return true;
            }
            catch (Exception ex)
            {
                App.Shell.pageSticker.Visibility = Visibility.Hidden;
                App.Shell.pageBrowser.Visibility = Visibility.Visible;
                StyleMessageBox.Show(ex.Message);
                return false;
            }
        }

        protected override bool GotoArtStudioOverride(object data)
        {
            App.Shell.pageBrowser.Visibility = Visibility.Collapsed;
            App.Shell.pageArtStudio.Visibility = Visibility.Visible;
            // The studio is shown before it loads; a failed load switches the pages back.
            try
            {
                App.Shell.pageArtStudio.ReloadArtStudio(data);
                return true;
            }
            catch (Exception ex)
            {
                App.Shell.pageArtStudio.Visibility = Visibility.Collapsed;
                App.Shell.pageBrowser.Visibility = Visibility.Visible;
                StyleMessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
