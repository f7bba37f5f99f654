/*
 * Hosts the videoBrowser control, which navigates to a fixed online video tutorial page as soon as
 * the window is constructed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telranix.PrintArtist.InterOp;

namespace AlreVio.Windows
{
    /// <summary>
    /// Interaction logic for VideoWindow.xaml
    /// </summary>
    public partial class VideoWindow : Window
    {
        public VideoWindow()
        {
            InitializeComponent();


            this.videoBrowser.Navigate(new Uri("http://www.tutorials.example/videotutorial"));

        }


    }
}
