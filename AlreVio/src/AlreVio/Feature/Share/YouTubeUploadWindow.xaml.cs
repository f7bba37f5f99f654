/*
 * Shows upload progress for YouTube: a dispatcher timer created in the constructor ticks every 100
 * ms and advances the progress bar, while the status helpers append localized done or failed
 * messages to a text block.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Threading;
using System.Threading;

namespace AlreVio.Feature.Share
{
    /// <summary>
    /// Window to upload media/metdata to YouTube. Status bar is achieved with a DispatchTimer.
    /// See http://stackoverflow.com/questions/1330978/wpf-using-dispatchertimer-updating-controls-and-threading for
    /// details.
    /// </summary>
    public partial class YouTubeUploadWindow : Window
    {
        // key from actual YouTube developer's site
        const string developerKey = "YOUR_YOUTUBE_DEVELOPER_KEY";
        System.Windows.Threading.DispatcherTimer _timer;

        /// <summary>
        /// Tick counter; the bar shows it divided by ten, and it only grows, since nothing resets
        /// it.
        /// </summary>
        private int n_Value;

        public YouTubeUploadWindow()
        {
            InitializeComponent();

            n_Value = 0;

            // Bound to this window's Dispatcher at Background priority, so ticks run on the UI
            // thread after higher-priority work such as input and rendering.
            _timer = new System.Windows.Threading.DispatcherTimer(
                                new TimeSpan(0, 0, 0, 0, 100),
                                System.Windows.Threading.DispatcherPriority.Background,
                                new EventHandler(OnUploadStatusBarChanged),
                                Dispatcher);

            _timer.Start();

        }

        /// <summary>
        /// Updates the status bar.
        /// </summary>
        private void OnUploadStatusBarChanged(object sender, EventArgs e)
        {
            double val = _progressBar.Value;
            n_Value++;
            if (n_Value > 10 )
            {
                val += 1;
            }

            // Sets the bar to n_Value / 10.0 at Background priority; after 25 ticks, about 2.5
            // seconds, the value is 2.5, held within the bar's Minimum and Maximum.
            this.Dispatcher.BeginInvoke((ThreadStart)(() =>
            _progressBar.SetValue(
                                ProgressBar.ValueProperty,
                                (n_Value/10.0))), System.Windows.Threading.DispatcherPriority.Background, null);
            
        }

        public bool DoUploadToYouTube(string username, string password, string videoTitle, string videoDescription, string file)
        {
            return true;
        }

        /// <summary>
        /// Updates the status bar.
        /// </summary>
        /// <param name="strUpdate"> String came from resource dictionary </param>
        private void updateStatus(string strUpdate)
        {
            // Each call appends to the existing text, so messages pile up in call order; this one
            // adds the done string, the update and a trailing ellipsis, while endUpdates leaves
            // off the ellipsis.
            this.tbUploadStatus.Text = this.tbUploadStatus.Text + App.StrDict["strShareDone"] + strUpdate + "...";
        }

        private void reportError(string strUpdate)
        {
            this.tbUploadStatus.Text = this.tbUploadStatus.Text + App.StrDict["strShareFailed"] + strUpdate;
        }

        private void endUpdates(string strUpdate)
        {
            this.tbUploadStatus.Text = this.tbUploadStatus.Text + App.StrDict["strShareDone"] + strUpdate;
        }
    }
}
