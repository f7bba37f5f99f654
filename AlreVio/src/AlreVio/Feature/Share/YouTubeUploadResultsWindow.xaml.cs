/*
 * Shows an uploaded video URL in a text box with buttons to copy it, open it through the shell,
 * share it through a Facebook sharer link, or close the window.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using MonetData;

namespace AlreVio.Feature.Share
{
    /// <summary>
    /// Interaction logic for YouTubeUploadResultsWindow.xaml
    /// </summary>
    public partial class YouTubeUploadResultsWindow : Window
    {
        public YouTubeUploadResultsWindow(string url)
        {
            InitializeComponent();

            txtYouTubeURL.Text = url;
        }

        private void btnCopyURL_Click(object sender, RoutedEventArgs e)
        {
            Clipboard.SetText(txtYouTubeURL.Text);            
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnLaunchBrowser_Click(object sender, RoutedEventArgs e)
        {
            // Process.Start with a URL string opens it with the system's default handler.
            System.Diagnostics.Process.Start(txtYouTubeURL.Text);
        }

        private void btnShareOnFacebook_Click(object sender, RoutedEventArgs e)
        {
            // Only the video URL is escaped; the localized title text from StrDict is appended as
            // is.
            string YouTubeUrl = "http://www.facebook.com/sharer.php?u=" + Uri.EscapeDataString(txtYouTubeURL.Text ?? string.Empty) + "&t=" + App.StrDict["strShareCreatedWith"];
            System.Diagnostics.Process.Start(YouTubeUrl);
        }
    }
}
