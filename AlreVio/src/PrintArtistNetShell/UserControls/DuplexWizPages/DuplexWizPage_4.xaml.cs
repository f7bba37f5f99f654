/*
 * Wizard page that asks whether a duplex page came out normal or flipped upside down. It reads the
 * current choice from the owning window when shown and writes its choice back when hidden, so
 * PrintingWizWindow must be set before SetVisibility is called.
 */
using MonetData.Enum.PrintingConfig;
using PrintArtistNetShell.Windows;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
namespace PrintArtistNetShell.UserControls.DuplexWizPages
{
	/// <summary>
	/// Interaction logic for DuplexWizPage_4.xaml
	/// </summary>
	public partial class DuplexWizPage_4 : UserControl
	{
		private XPageWas _xPageWas;

		public DuplexPrintingWizWindow PrintingWizWindow
		{
			get;
			set;
		}

		public DuplexWizPage_4()
		{
			this.InitializeComponent();
		}

		private void InitializeData()
		{
			// In the designer the window property is unset, so loading data is skipped.
			if (DesignerProperties.GetIsInDesignMode(this))
			{
				return;
			}
			_xPageWas = PrintingWizWindow.XPageWas;
			
			if (_xPageWas == XPageWas.Normal)
			{
				_listBoxXPageWas.SelectedIndex = 0;
			}
			else if (_xPageWas == XPageWas.FlipUpsidedown)
			{
				_listBoxXPageWas.SelectedIndex = 1;
			}
			else
			{
				// Any value other than the two listed shows as the first item, Normal.
				_listBoxXPageWas.SelectedIndex = 0;
			}
		}

		private void lst_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			int selectedIndex = _listBoxXPageWas.SelectedIndex;
			if (selectedIndex == 0)
			{
				_xPageWas = XPageWas.Normal;
			}
			else
			{
				// Any index other than 0, including -1 for no selection, maps to FlipUpsidedown.
				_xPageWas = XPageWas.FlipUpsidedown;
			}
		}

		public void SetVisibility(Visibility visibility)
		{
			Visibility = visibility;
			if (Visibility == Visibility.Visible)
			{
				OnActive();
				return;
			}
			if (Visibility == Visibility.Hidden)
			{
				// Only Hidden saves the choice; Collapsed changes visibility without writing it
				// back.
				KillActive();
			}
		}

		private void OnActive()
		{
			InitializeData();
		}

		private void KillActive()
		{
			PrintingWizWindow.XPageWas = _xPageWas;
		}
	}
}
