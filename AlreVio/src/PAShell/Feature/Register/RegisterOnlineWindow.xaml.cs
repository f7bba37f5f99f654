/*
 * Asks the user to register now or later. Escape or Later closes the window, while Register sets a
 * true DialogResult and runs RegisterOnline, which picks a URL, passes it to NovaRegister and
 * shows any failure in a style message box.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace PAShell.Feature.Register
{
	/// <summary>
	/// Interaction logic for RegisterOnlineWindow.xaml
	/// </summary>
	public partial class RegisterOnlineWindow : Window
	{
		public RegisterOnlineWindow()
		{
			this.InitializeComponent();

			this.KeyDown += new KeyEventHandler(RegisterOnlineWindow_KeyDown);
		}

		void RegisterOnlineWindow_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			if ( e.Key == Key.Escape )
			{
				this.Close();
				e.Handled = true;
			}
		}

		public static void RegisterOnline()
		{
            try
            {
				string url = MonetEngine.Controller.UserPreferenceController.ProductRegistrationURL;

				if(String.IsNullOrEmpty(url))
				{
					throw new Exception("The registration URL is missing.");
				}

				string[] splits = url.Split(new char[] { ' ' });

				if(splits == null || splits.Length == 0)
					throw new Exception("The registration URL is missing.");

				// The preference may hold several space-separated URLs. Trial-supporting builds
				// take the first for one config flag and the second, when present, for the other,
				// so "a b" gives "a" or "b". Otherwise the whole string is used unchanged.
				if(AlreVio.App.IsSupportTrial)
				{
					if (Telranix.PrintArtist.InterOp.ConfigReader.IsZENMEZODlxESD)
					{
						url = splits[0];
					}
					else if (Telranix.PrintArtist.InterOp.ConfigReader.IsZENMEZOStdESD && (splits.Length>1))
					{
						url = splits[1];
					}
				}


				if(NovaRegister.RegisterProduct.Register(url
					, Telranix.PrintArtist.InterOp.ConfigReader.ProductID
					, AlreVio.App.Shell
					, 1024
					, 768
					))
				{
					// A successful registration disables the shell's register menu item so it is
					// not offered again.
					AlreVio.App.Shell.miRegisterOnline.IsEnabled = false;
				}
			}
			catch(Exception ex)
			{
                AlreVio.Windows.StyleMessageBox.Show(ex.Message);
			}
		}

		private void btnRegister_Click(object sender, RoutedEventArgs e)
		{
			DialogResult=true;

			RegisterOnline();
		}

		private void btnLater_Click(object sender, RoutedEventArgs e)
		{
			DialogResult=false;
		}
	}
}
