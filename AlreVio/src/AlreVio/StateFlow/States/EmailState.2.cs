/*
 * Handles leaving the e-card email page in a page-based state machine. Each transition override
 * hides the email page, shows the target page on the shared shell, and returns true to accept the
 * move or false to refuse it. Going back returns to the state the email page was entered from, and
 * falls back to home for any other origin. Most forward moves first ask CanLeaveEmailState. The
 * art studio move instead restores the pages if reloading fails.
 */
using AlreVio.Windows;
using System;
using System.Windows;
namespace AlreVio.StateFlow.States
{
	public class EmailState : ZENMEZOStateBase
	{
		public EmailState(ZENMEZOStateMachine sm)
			: base(sm)
		{
		}
		protected override bool GoBackOverride(out ZENMEZOStateBase state)
		{
			// LeaveEcardPage runs on every back navigation, before the page is hidden, whatever
			// the target is.
			App.Shell.pageEmail.LeaveEcardPage();
			App.Shell.pageEmail.Visibility = Visibility.Collapsed;

			// The out state is preset to the origin state, and only the fallback branch replaces
			// it, so the page made visible always matches the returned state.
			state = this.From as ZENMEZOStateBase;
			if (From == App.NavigationService.SearchState)
			{
				App.Shell.pageSearch.Visibility = Visibility.Visible;
			}
			else if (From == App.NavigationService.ProjectsState)
			{
				App.Shell.pageProjects.Visibility = Visibility.Visible;
			}
			else if (From == App.NavigationService.ArtStudioState)
			{
				App.Shell.pageArtStudio.Visibility = Visibility.Visible;
			}
			else if (From == App.NavigationService.BrowserState)
			{
				App.Shell.pageBrowser.Visibility = Visibility.Visible;
			}
			else
			{
				// Any origin not listed above, including a null From, lands on home.
				state = App.NavigationService.HomeState;
				App.Shell.pageHome.Visibility = Visibility.Visible;
			}

			return true;
		}

		protected override bool GotoArtStudioOverride(object data)
		{
			App.Shell.pageEmail.Visibility = Visibility.Collapsed;
			App.Shell.pageArtStudio.Visibility = Visibility.Visible;

			// The pages are swapped before the reload. LeaveEcardPage runs only after a successful
			// reload, so a failure leaves the email page as it was.
			try
			{
				App.Shell.pageArtStudio.ReloadArtStudio(data);
				App.Shell.pageEmail.LeaveEcardPage();
				return true;
			}
			catch (Exception e)
			{
				// Restores the previous visibility and shows the error, and returning false keeps
				// the machine on the email state.
				App.Shell.pageEmail.Visibility = Visibility.Visible;
				App.Shell.pageArtStudio.Visibility = Visibility.Collapsed;
				StyleMessageBox.Show(e.Message);
				return false;
			}
		}

		protected override bool GotoBrowserOverride(object data)
		{
			if (!CanLeaveEmailState())
			{
				return false;
			}

			App.Shell.pageEmail.LeaveEcardPage();
			App.Shell.pageEmail.Visibility = Visibility.Collapsed;
			App.Shell.pageBrowser.Visibility = Visibility.Visible;
			App.Shell.pageBrowser.ReloadBrowser(data);

			return true;
		}

		protected override bool GotoHomeOverride()
		{
			if (!CanLeaveEmailState())
			{
				return false;
			}

			App.Shell.pageEmail.LeaveEcardPage();
			App.Shell.pageEmail.Visibility = Visibility.Collapsed;

			App.Shell.pageHome.Visibility = Visibility.Visible;

			return true;
		}

		protected override bool GotoSearchOverride(object data)
		{
			if (!CanLeaveEmailState())
			{
				return false;
			}

			App.Shell.pageEmail.LeaveEcardPage();
			App.Shell.pageEmail.Visibility = Visibility.Collapsed;

			App.Shell.pageSearch.Visibility = Visibility.Visible;
			return true;
		}

		protected override bool GotoSavedProjectsOverride(object data)
		{
			if (!CanLeaveEmailState())
			{
				return false;
			}

			App.Shell.pageEmail.LeaveEcardPage();
			App.Shell.pageEmail.Visibility = Visibility.Collapsed;

			App.Shell.pageProjects.Visibility = Visibility.Visible;
			App.Shell.pageProjects.ReloadProjectsPage(data);

			return true;
		}

		/// <summary>
		/// Only an art studio origin can veto leaving, and that page's CanLeave decides; every
		/// other origin allows the move.
		/// </summary>
		private bool CanLeaveEmailState()
		{
			if (From == App.NavigationService.ArtStudioState)
			{
				if (!App.Shell.pageArtStudio.CanLeave())
				{
					return false;
				}
			}

			return true;
		}
	}
}
