/*
 * Shows a modal wait dialog, owned by the application shell, until the content root reports ready.
 * CheckContentReady returns at once if content is already ready; otherwise the dialog polls every
 * 400 ms with a dotted loading message and closes with true once ready. On the ESD version, a
 * timeout or a loader error shows a failure message and a cancel button, which closes the dialog
 * with false.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using AlreVio.LoadContent;

namespace AlreVio.Windows
{
    /// <summary>
    /// Interaction logic for ContentWaitSync.xaml
    /// test to see if hte content has been loaded
    /// close the window if content is loaded
    /// </summary>
    public partial class ContentWaitSync  
    {
        /// <summary>
        /// Not set here; the 1.5 minute timeout in CheckLoadTime is measured from it.
        /// </summary>
        public static DateTime BeginLoadTime {get; set; }
        public static bool CheckContentReady()
        {
            bool ready = ContentRoot.Ready;
            if (!ready)
            {
                ContentWaitSync waitScreen = new ContentWaitSync() { Owner = App.Shell };
                bool? r = waitScreen.ShowDialog();
                // Only an explicit true result counts as ready; false or null leaves ready false.
                if( r.HasValue && r.Value)
                    ready = true;
            }
            return ready;
        }


        /// <summary>
        /// Constructor
        /// </summary>
        private ContentWaitSync()
        {
            InitializeComponent();

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Fills the message at once rather than after the first 400 ms tick.
            CheckLoadTime();
            _timer = new DispatcherTimer(TimeSpan.FromMilliseconds(400), DispatcherPriority.Normal,
                                                     OnTimer, this.Dispatcher);
            _timer.Start();
        }

        void OnCancel(object sender, RoutedEventArgs e)
        {
            _timer.Stop();
            this.DialogResult = false;
        }

        void OnTimer( object sender, EventArgs e)
        {

            if (ContentRoot.Ready)
            {
                // Stopped first so no further tick runs once setting DialogResult closes the
                // dialog.
                _timer.Stop();
                this.DialogResult = true;
            }
            else
                CheckLoadTime();
        }

        void CheckLoadTime()
        {
            if (BeginLoadTime.AddMinutes(1.5) < DateTime.Now &&
                    Shell.ESDVersion)
            {
                // internet fail now....
                Msg.Text = App.StrDict["strInternetBroken"];
                btnCancel.Visibility = Visibility.Visible;

            }
            else if (ZENMEZOContentAsyncLoader.LoadError > 0 &&
                         Shell.ESDVersion)
            {
                Msg.Text = App.StrDict["strDownloadFail"];
                btnCancel.Visibility = Visibility.Visible;
            }
            else
            {
                // Dots cycle from 0 to 14, and the spaces pad the suffix to 15 characters. With
                // _tickTime at 10, that gives 10 dots and 5 spaces.
                int dots = _tickTime % 15;
                string sdots = new string('.', dots);
                string space = new string(' ', 15 - dots);
                Msg.Text = App.StrDict["strLoading"] + sdots + space;
            
            }
            _tickTime++;
        }
        /// <summary>
        /// Starts at 10, so the first message already shows ten dots.
        /// </summary>
        int _tickTime = 10;
        DispatcherTimer _timer;
    }
}
