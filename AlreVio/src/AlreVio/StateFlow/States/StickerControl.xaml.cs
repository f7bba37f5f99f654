/*
 * Screen state for the sticker page within the ZENMEZO state machine. Each navigation override
 * collapses pageSticker, shows the target page and, except for home and back, reloads it with the
 * passed data. Returning true reports the transition as done. Going back always lands on the
 * browser state without reloading it.
 */
using AlreVio.Windows;
using Nova.Libraries.Structures.Enums;
using Nova.LabelLibrary;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Xps;
using System.Windows.Threading;
using ZENMEZOBase.Utils;
using Microsoft.Win32;
using WallColor = Nova.Wpc.WallColor;
using NovaDataConversions;
using NovaStoresProcessor.ESD;
using AlreVio.StateFlow.States;
using AlreVio.StateFlow;
using AlreVio.Widgets.AudioHooks;
using MonetData;
using Nova.Libraries.ESD;

namespace AlreVio.StateFlow.States
{
    public class StickerState : ZENMEZOStateBase
    {
        public StickerState(ZENMEZOStateMachine sm) : base(sm)
        {
        }

        protected override bool GotoHomeOverride()
        {
            App.Shell.pageSticker.Visibility = Visibility.Collapsed;
            App.Shell.pageHome.Visibility = Visibility.Visible;

            return true;
        }

        protected override bool GotoSearchOverride(object data)
        {
            App.Shell.pageSticker.Visibility = Visibility.Collapsed;
            App.Shell.pageSearch.Visibility = Visibility.Visible;
            // search view need to update
            App.Shell.pageSearch.ReloadSearchPage(data);

            return true;
        }

        protected override bool GotoSavedProjectsOverride(object data)
        {
            App.Shell.pageSticker.Visibility = Visibility.Collapsed;
            App.Shell.pageProjects.Visibility = Visibility.Visible;
            App.Shell.pageProjects.ReloadProjectsPage(data);

            return true;
        }

        protected override bool GotoBrowserOverride(object data)
        {
            App.Shell.pageSticker.Visibility = Visibility.Collapsed;
            App.Shell.pageBrowser.Visibility = Visibility.Visible;
            App.Shell.pageBrowser.ReloadBrowser(data);

            return true;
        }

        // now we simply return to upper state
        protected override bool GoBackOverride(out ZENMEZOStateBase state)
        {
            App.Shell.pageSticker.Visibility = Visibility.Collapsed;
            App.Shell.pageBrowser.Visibility = Visibility.Visible;

            // The out state tells the state machine which state to switch to; here it is always
            // BrowserState.
            state = this.StateMachine.BrowserState;

            return true;
        }

        protected override bool GotoArtStudioOverride(object data)
        {
            App.Shell.pageSticker.Visibility = Visibility.Collapsed;
            App.Shell.pageArtStudio.Visibility = Visibility.Visible;
            
            // The art studio page is shown before reloading. If ReloadArtStudio throws, visibility
            // is switched back to the sticker page, the exception message is shown, and false is
            // returned so the transition is treated as failed.
            try
            {
                App.Shell.pageArtStudio.ReloadArtStudio(data);
        
                return true;
            }
            catch (Exception ex)
            {
                App.Shell.pageSticker.Visibility = Visibility.Visible;
                App.Shell.pageArtStudio.Visibility = Visibility.Collapsed;
                StyleMessageBox.Show(ex.Message);

                return false;
            }
        }
    }
}
