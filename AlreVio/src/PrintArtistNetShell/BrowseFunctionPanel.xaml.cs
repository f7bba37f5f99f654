/*
 * Fades the panel in and out with two storyboards found in its resources; their Completed handlers
 * set the panel's Opacity to 1 or 0. Show stops any fade-out and Hide stops any fade-in before
 * acting, so the two are not left running together. Show begins the fade-in only from a fully
 * transparent LayoutRoot, and jumps a half-faded one straight to 1.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Telranix.PrintArtist.InterOp;
using MonetFramework;

namespace PrintArtistNetShell
{
    public partial class BrowseFunctionPanel : UserControl
    {
        private Storyboard controlFadeInStoryBoard = null;
        private Storyboard controlFadeOutStoryBoard = null;

        public BrowseFunctionPanel()
        {
            InitializeComponent();

            this.Opacity = 0.0;
            controlFadeOutStoryBoard = (Storyboard)this.TryFindResource("controlFadeOutStoryBoard");
            controlFadeOutStoryBoard.Completed += controlFadeOutStoryBoard_Completed;

            controlFadeInStoryBoard = (Storyboard)this.TryFindResource("controlFadeInStoryBoard");
            controlFadeInStoryBoard.Completed += controlFadeInStoryBoard_Completed;
        }

		private void controlFadeOutStoryBoard_Completed(object sender, EventArgs e)
        {
            this.Opacity = 0;
        }

        private void controlFadeInStoryBoard_Completed(object sender, EventArgs e)
        {
            this.Opacity = 1;
        }




		public void Show()
		{
			this.Visibility = Visibility.Visible;
            controlFadeOutStoryBoard.Stop();

            this.Opacity = 1.0;
			if (LayoutRoot.Opacity > 0 && LayoutRoot.Opacity < 1)
			{
				// the FadingStoryboard was not yet finished, so it doesn't
				// have a chance to set the opacity to 1 on complete. Let's
				// end it immediately in a hacky way
				LayoutRoot.Opacity = 1;
			}
			else if (LayoutRoot.Opacity == 0)
			{
				controlFadeInStoryBoard.Begin();
			}
		}

        public void Hide()
        {
            controlFadeInStoryBoard.Stop();

            // Only a fully shown panel begins a fade-out. A panel caught mid-fade has both
            // opacities set to 0 at once. Visibility becomes Hidden right after either branch.
            if (LayoutRoot.Opacity == 1.0 && this.Opacity == 1.0)
            {
                controlFadeOutStoryBoard.Begin();
            }
            else 
            {
                LayoutRoot.Opacity = 0.0;
                this.Opacity = 0.0;
            }

            this.Visibility = Visibility.Hidden;
        }
    }
}
