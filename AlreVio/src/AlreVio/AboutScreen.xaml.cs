/*
 * Fills in the About window once, in its constructor, from ConfigReader's edition and paper-size
 * flags and App's trial state, and lets Escape close it. The steps run in order and later ones
 * overwrite earlier ones, so their sequence decides the final text and visibility.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Telranix.PrintArtist.InterOp;

namespace AlreVio
{
    /// <summary>
    /// Interaction logic for AboutScreen.xaml
    /// </summary>
    public partial class AboutScreen : Window
    {
        public AboutScreen()
        {
            InitializeComponent();
            lblVersion.Content = ConfigReader.GetProductVersionStringFromAssemblyInfo();

            // Hidden keeps the label's layout space, unlike the Collapsed used for regmark.
            if (ConfigReader.IsZENMEZODlx || ConfigReader.IsZENMEZODlxESD || ConfigReader.IsZENMEZOSelect || ConfigReader.IsZENMEZOExpressESD || ConfigReader.IsZENMEZODlxUK)
            {
                textDlx.Visibility = Visibility.Visible;
            }
            else
            {
                textDlx.Visibility = Visibility.Hidden;
            }

            if (ConfigReader.IsZENMEZOExpressESD || ConfigReader.IsZENMEZOSelect)
            {
                this.regmark.Visibility = Visibility.Collapsed;
            }

            this.Title = ConfigReader.GetAboutProduct();

            if (ConfigReader.IsZENMEZOSelect)
            {
                this.textDlx.Text = "";
            }
            else if (ConfigReader.IsZENMEZOExpressESD)
            {
                this.textDlx.Text = "E X P R E S S";
            }
			
			// Comes after the edition text, so a build with trial support that is in trial mode
			// shows the trial label instead.
			if (App.IsSupportTrial && App.IsTrial)
			{
				this.textDlx.Text = "T R I A L";
			}
			
			if (!App.IsSupportTrial)
			{
				this.lblSN.Visibility = Visibility.Hidden;
			}
			else
			{
				this.lblSN.Text = App.GetSerialNumber();
			}
            this.KeyDown += new KeyEventHandler(AboutScreen_KeyDown);

            // A4 paper swaps in a different logo at a fixed 330 by 120 size, hides regmark even
            // where it was left visible, and sets the edition text to black.
            if (ConfigReader.PaperSizeIsA4())
            {
                this.LogoImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("../ResourceLib/2014 Images/VELMETIX_logo_UK.png", UriKind.Relative));
				this.LogoImage.Width = 330;
				this.LogoImage.Height = 120;
                this.regmark.Visibility = Visibility.Collapsed;
                this.textDlx.Foreground = new SolidColorBrush(Colors.Black);
            }
        }

        void AboutScreen_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
                // Marked handled so the key press routes no further once the window is closing.
                e.Handled = true;
            }
        }
    }
}
