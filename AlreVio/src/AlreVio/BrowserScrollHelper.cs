using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using BrowserUtil;

namespace AlreVio
{
    /// <summary>
    /// Feeds the thumbnails a list box shows to the download pump: while started, the items in
    /// view that have no thumbnail yet are requested whenever the list scrolls or its items change,
    /// and once more after a short pause, so fast scrolling does not queue every item passed. The
    /// processors are the ESD ones (content service) in the ESD edition, the installed-archive
    /// ones otherwise.
    /// </summary>
    public class BrowserScrollHelper
    {
        private readonly ListBox _listBox;
        private readonly RequestManager _requestManager;
        private readonly DispatcherTimer _timer;
        private bool _started;
        private int _pauseCount;

        public BrowserScrollHelper(ListBox listBox)
        {
            _listBox = listBox;

            IThumbnailProcessorFactory factory;
            if (Shell.ESDVersion)
                factory = new ESDThumbnailProcessorFactory();
            else
                factory = new RetailThumbnailProcessorFactory();
            _requestManager = new RequestManager(factory);

            _timer = new DispatcherTimer(DispatcherPriority.Background, listBox.Dispatcher);
            _timer.Interval = TimeSpan.FromMilliseconds(300);
            _timer.Tick += OnTimer;

            _listBox.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(OnScrollChanged));
        }

        public void StartBrowser()
        {
            _started = true;
            _requestManager.StartPumpRequest();
            RequestLater();
        }

        public void StopBrowser()
        {
            _started = false;
            _timer.Stop();
            _requestManager.StopPumpRequest();
        }

        /// <summary>
        /// Stops requesting while the list's items are replaced; Resume requests the new ones.
        /// Calls nest.
        /// </summary>
        public void Pause()
        {
            _pauseCount++;
            _timer.Stop();
        }

        public void Resume()
        {
            if (_pauseCount > 0)
                _pauseCount--;
            RequestLater();
        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            RequestLater();
        }

        private void RequestLater()
        {
            if (!_started || _pauseCount > 0)
                return;

            _timer.Stop();
            _timer.Start();
        }

        private void OnTimer(object sender, EventArgs e)
        {
            _timer.Stop();
            if (!_started || _pauseCount > 0)
                return;

            List<IDownloadableThumbnail> visible = GetVisibleItems();
            if (visible.Count > 0)
                _requestManager.AddRequests(visible);
        }

        /// <summary>
        /// The items whose containers lie at least partly inside the list's own bounds.
        /// </summary>
        private List<IDownloadableThumbnail> GetVisibleItems()
        {
            List<IDownloadableThumbnail> list = new List<IDownloadableThumbnail>();
            Rect bounds = new Rect(0, 0, _listBox.ActualWidth, _listBox.ActualHeight);
            foreach (object item in _listBox.Items)
            {
                IDownloadableThumbnail thumbnail = item as IDownloadableThumbnail;
                if (thumbnail == null || thumbnail.IsThumbnailCached)
                    continue;

                FrameworkElement container = _listBox.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;
                if (container == null || !container.IsVisible)
                    continue;

                try
                {
                    Rect rect = container.TransformToAncestor(_listBox).TransformBounds(new Rect(0, 0, container.ActualWidth, container.ActualHeight));
                    if (bounds.IntersectsWith(rect))
                        list.Add(thumbnail);
                }
                catch (InvalidOperationException)
                {
                    // A container that has just left the list's visual tree is not in view.
                }
            }
            return list;
        }
    }
}
