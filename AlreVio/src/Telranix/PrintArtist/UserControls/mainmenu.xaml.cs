/*
 * User control whose view event connect and disconnect handlers are empty, so it never reacts to
 * view events.
 */
using System.Windows;
using System.Windows.Controls;
using MonetEngine;
using MonetFramework;

namespace Telranix.PrintArtist.UserControls
{
    /// <summary>
    /// Interaction logic for mainmenu.xaml
    /// </summary>
    public partial class MainMenu : UserControl, IViewEventConsumer
    {
        public MainMenu()
        {
            // Builds the child elements from the XAML markup; they don't exist before this call.
            InitializeComponent();
        }

        public void ConnectEvent(MonetView view)
        {
        }

        public void DisconnectEvent(MonetView view)
        {
        }
    }
}
