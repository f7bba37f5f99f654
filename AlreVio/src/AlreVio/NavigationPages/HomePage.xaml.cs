/*
 * Sets up the home menu page. The constructor relabels, hides or shows buttons according to
 * ConfigReader settings, wires IsPressed change notifications on five buttons and starts the page
 * hidden. Changes in visibility drive the "Opening" storyboard, which starts only once
 * Shell.DoneStartupPopup is set. The category click handlers pick a template category and pass it
 * to App.Shell.NavigateToBrowser; under the "Photo Project" configuration they swap in fixed
 * "Other Project" subfolders. The remaining buttons open Hallmark papers, the video tutorial or
 * saved projects.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using AlreVio.Windows;
using Telranix.PrintArtist.InterOp;
using System.IO;
using AlreVio;
using System.Windows.Media.Animation;
using System.Windows;
using System.ComponentModel;


namespace AlreVio.NavigationPages
{
    /// <summary>
    /// Interaction logic for HomePage.xaml
    /// </summary>
    public partial class HomePage : UserControl
    {
        public HomePage()
        {
            this.InitializeComponent();

            // Under the "Photo Project" configuration the four category buttons are relabeled to
            // match the subfolders their click handlers switch to, and the extra buttons are
            // hidden.
            if (ConfigReader.AssemblyConfiguration == "Photo Project")
            {
                this.birthdays.Content = "3D Projects";
                this.holidays.Content = "Photo Cards";
                this.special_days.Content = "Photo Frames";
                this.day_by_day.Content = "Scrapbook Pages";
                this.kid_stuff.Visibility = Visibility.Hidden;
                this.video_tutorial.Visibility = Visibility.Hidden;
                this.regmark.Visibility = Visibility.Hidden;
                this.regmark_Copy.Visibility = Visibility.Hidden;
            }

            this.Visibility = Visibility.Hidden; //IMPORTANT cannot be called in XAML, when called in XAML no trigger is called
            // The handler starts or stops the opening animation each time IsVisible flips, so
            // showing and hiding the page is what plays the storyboard.
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(HomePage_IsVisibleChanged);

            if (ConfigReader.IsZENMEZOSelect || ConfigReader.IsZENMEZOExpressESD)
            {
                this.regmark.Visibility = Visibility.Hidden;
                this.regmark_Copy.Visibility = Visibility.Hidden;
            }

            // Create new DependencyPropertyDescriptor to fire an event when any button is pressed.
            System.ComponentModel.DependencyPropertyDescriptor dpd = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(System.Windows.Controls.Primitives.ButtonBase.IsPressedProperty, typeof(System.Windows.Controls.Button));
            // One descriptor for Button.IsPressed serves all five buttons. Each handler runs on
            // every change of IsPressed, so both the press and the release set the Tag.
            dpd.AddValueChanged(this.birthdays, IsbirthdaysPressedChanged);
            dpd.AddValueChanged(this.holidays, IsholidaysPressedChanged);
            dpd.AddValueChanged(this.day_by_day, Isday_by_dayPressedChanged);
            dpd.AddValueChanged(this.special_days, Isspecial_daysPressedChanged);
            dpd.AddValueChanged(this.projects, IsprojectsPressedChanged);

            // This block runs after the Photo Project block, so on A4 paper video_tutorial ends up
            // Visible even under that configuration, while regmark and hallmark_papers are hidden.
            if (ConfigReader.PaperSizeIsA4())
            {
                this.regmark.Visibility = Visibility.Hidden;
                this.regmark_Copy.Visibility = Visibility.Hidden;
                this.hallmark_papers.Visibility = Visibility.Hidden;
                this.video_tutorial.Visibility = Visibility.Visible;
                this.regmark.Visibility = Visibility.Hidden;
            }

        }

        /// <summary>
        /// Points the button's Tag at the rollover image. Nothing in this class clears the Tag, so
        /// it keeps that path after release.
        /// </summary>
        void IsbirthdaysPressedChanged(object sender, EventArgs e)
        {
            this.birthdays.Tag = "/ZENMEZO;component/ResourceLib/2014 Images/mainmenurollover.png";
        }

        void IsholidaysPressedChanged(object sender, EventArgs e)
        {
            this.holidays.Tag = "/ZENMEZO;component/ResourceLib/2014 Images/mainmenurollover.png";
        }

        void Isday_by_dayPressedChanged(object sender, EventArgs e)
        {
            this.day_by_day.Tag = "/ZENMEZO;component/ResourceLib/2014 Images/mainmenurollover.png";
        }

        void Isspecial_daysPressedChanged(object sender, EventArgs e)
        {
            this.special_days.Tag = "/ZENMEZO;component/ResourceLib/2014 Images/mainmenurollover.png";
        }

        void IsprojectsPressedChanged(object sender, EventArgs e)
        {
            this.projects.Tag = "/ZENMEZO;component/ResourceLib/2014 Images/mainmenurollover.png";
        }

        void HomePage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // If the page becomes visible before the startup popup has finished, it is treated
            // like a hide: the animation is stopped rather than started.
            if ((bool)e.NewValue == true && Shell.DoneStartupPopup)
            {
				this.BeginAnimation();
            }
            else
            {
                StopAnimation();
            }
        }
       
        public void StopAnimation()
        {
            // FindResource throws if no "Opening" resource is reachable from this control. Stop
            // only affects a storyboard that was begun as controllable, which BeginAnimation does.
            Storyboard storyBoard = (Storyboard)this.FindResource("Opening");
            storyBoard.Stop(this);
        }

        public void BeginAnimation()
        {
            Storyboard storyBoard = (Storyboard)this.FindResource("Opening");
			// Passing true makes the storyboard controllable, which StopAnimation's Stop(this)
			// needs in order to have any effect.
			storyBoard.Begin(this, true);
        }

        /// <summary>
        /// Builds the folder as templates root, then locale, then category. For example, root
        /// Templates, locale en-US and category Birthday give Templates\en-US\Birthday.
        /// Path.Combine throws if the configured value is missing or not a string and so comes
        /// through as null. The result goes to App.NavigationService rather than App.Shell.
        /// </summary>
        private void gotoBrowser(string category)
        {
            string templates = ConfigReader.GetConfigValue(ConfigReader.TemplatesKey) as string;
            templates = Path.Combine(templates, ConfigReader.LocaleString);
            templates = Path.Combine(templates, category);

            App.NavigationService.GotoBrowser(templates);
        }

        private void birthdays_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The default category comes from SubContentRoot; Photo Project replaces it with the
            // Other Project path that matches the label set in the constructor. Marking the event
            // handled stops it from bubbling to parent elements.
            string category = SubContentRoot.Birthday;
            if (ConfigReader.AssemblyConfiguration == "Photo Project")
                category = "Other Project\\3D Projects";

            App.Shell.NavigateToBrowser(category);
            e.Handled = true;
        }

        private void holidays_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string category = SubContentRoot.Holiday;
            if (ConfigReader.AssemblyConfiguration == "Photo Project")
                category = "Other Project\\Photo Cards";

            App.Shell.NavigateToBrowser(category);
            e.Handled = true;
        }

        private void special_days_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string category = SubContentRoot.SpecialDay;
            if (ConfigReader.AssemblyConfiguration == "Photo Project")
                category = "Other Project\\Photo Frames";

            App.Shell.NavigateToBrowser(category);
            e.Handled = true;
        }

        private void day_by_day_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string category = SubContentRoot.DayByDay;
            if (ConfigReader.AssemblyConfiguration == "Photo Project")
                category = "Other Project\\Scrapbook Pages";

            App.Shell.NavigateToBrowser(category);
            e.Handled = true;
        }

        private void projects_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Unlike the other category buttons, this one has no Photo Project substitution.
            App.Shell.NavigateToBrowser(SubContentRoot.OtherProject);
            e.Handled = true;
        }

        private void hallmarkPapers_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Shell.GoToHallmarkPapers();
        }

        private void videoTutorial_Click(object sender, RoutedEventArgs e)
        {
            // The tutorial window opens as a modal dialog only when App.Shell reports that Flash
            // is installed; otherwise a message box says what to install.
            if (App.Shell.IsFlashInstalled())
            {
                VideoWindow win = new VideoWindow();
                win.ShowDialog();
            }
			else
				StyleMessageBox.Show("To play the tutorial, you will need to install the Adobe Flash Plugin.");
        }

        private void SavedProjects_Click(object sender, RoutedEventArgs e)
        {
			// Trial builds get the upgrade prompt instead of the saved-projects list; full builds
			// navigate with an empty string argument.
			if (App.IsTrial)
				App.Shell.ShowUpgradePromptWindow();
			else
				App.NavigationService.GotoSavedProjects("");
        }

        private void MoveBird(int topMargin, int leftMargin)
        {
        }

        private void birthdays_MouseEnter(object sender, MouseEventArgs e)
        {
            MoveBird(236, 408);
        }

        private void holidays_MouseEnter(object sender, MouseEventArgs e)
        {
            MoveBird(382, 408);
        }

        private void special_days_MouseEnter(object sender, MouseEventArgs e)
        {
            MoveBird(530, 360);
        }

        private void day_by_day_MouseEnter(object sender, MouseEventArgs e)
        {
            MoveBird(670, 358);
        }

        private void projects_MouseEnter(object sender, MouseEventArgs e)
        {
            MoveBird(810, 355);
        }
    }
}
