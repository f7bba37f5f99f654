/*
 * WPF window whose embedded browser opens a fixed tutorial page once constructed.
 */
using System.Windows;
using System;

namespace AlreVio.Windows
{
  public partial class VideoWindow : Window
  {
    public VideoWindow()
    {
      InitializeComponent();

      videoBrowser.Navigate(new Uri("http://www.tutorials.example/tutorial2015"));
    }
  }
}
