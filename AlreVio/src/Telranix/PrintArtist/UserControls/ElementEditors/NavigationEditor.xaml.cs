/*
 * Shows a thumbnail and face name for each page of the application's active view in a list, and
 * moves the view to whichever page the user selects. The list is rebuilt when the active view
 * changes and after insert, duplicate or delete clicks. The buttons are then enabled according to
 * what the view's FaceNavigationController allows. Thumbnails are requested from that controller
 * at 80 by 80, and tall bitmaps are widened slightly. While the list is refilled, its
 * SelectionChanged handler is detached, and m_bInitializing blocks re-entry while the handler
 * navigates. Documents of type eMagnet list only their first page.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using MonetEngine;
using MonetFramework;

namespace Telranix.PrintArtist.UserControls.ElementEditors
{
    public partial class NavigationEditor : UserControl
    {
        /// <summary>
        /// True only while lstItems_SelectionChanged is navigating, so any selection change raised
        /// during DoNavGotoPage is ignored instead of navigating again.
        /// </summary>
        private bool m_bInitializing = false;
        private readonly int THUMBNAIL_WIDTH = 80;
        private readonly int THUMBNAIL_HEIGHT = 80;

        /// <summary>
        /// Bound as the list's ItemsSource. List position n corresponds to page n only while every
        /// page's thumbnail was fetched, since RefreshAll(int) skips pages whose fetch fails.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<NavigationItemObject> _thumbnails;

        /// <summary>
        /// Raises PropertyChanged only when a value actually changes, so assigning a new thumbnail
        /// or name updates the bound list entry in place.
        /// </summary>
        public class NavigationItemObject : INotifyPropertyChanged
        {
            private string _description;
            public string Description
            {
                get
                {
                    return _description;
                }
                set
                {
                    if (string.Compare(_description, value) != 0)
                    {
                        _description = value;
                        FirePropertyChanged("Description");
                    }
                }
            }

            private ImageSource _thumbnail;
            public ImageSource Thumbnail
            {
                get
                {
                    return _thumbnail;
                }
                set
                {
                    // Compares references, so a newly fetched ImageSource raises the event even if
                    // its pixels are unchanged.
                    if (_thumbnail != value)
                    {
                        _thumbnail = value;
                        FirePropertyChanged("Thumbnail");
                    }
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            private void FirePropertyChanged(string propName)
            {
                if (null != PropertyChanged)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propName));
                }
            }
        }

        public NavigationEditor()
        {
            InitializeComponent();

            _thumbnails = new System.Collections.ObjectModel.ObservableCollection<NavigationItemObject>();
            lstItems.ItemsSource = _thumbnails;

            MonetApplication.Me.ActiveViewChanged += Me_ActiveViewChanged;
        }

        /// <summary>
        /// Ignores the view argument; the refresh reads MonetApplication.Me.ActiveView through
        /// ActiveView and empties the list when it is null.
        /// </summary>
        void Me_ActiveViewChanged(MonetView view)
        {
            UpdateThumbnails();
        }

        public MonetView ActiveView
        {
            get
            {
                return MonetApplication.Me.ActiveView;
            }
        }

        #region events

        public void UpdateThumbnails()
        {
            RefreshAll();
            UpdateButtonsStatus();
        }

        /// <summary>
        /// When the selected row is the controller's cursor page, only that row's image is
        /// refetched and replaced, and its description is kept; otherwise the whole list is
        /// rebuilt. Returns without change when nothing is selected or the cursor cannot be read.
        /// </summary>
        public void UpdateSelectedPage()
        {
            int index = lstItems.SelectedIndex;
            if (-1 == index) return;

            int pos = 0;
            if (!MonetApplication.Me.ActiveView.FaceNavigationController.GetCursorPosition(ref pos)) return;

            if (index == pos)
            {
                string strFaceName = "";
                ImageSource thumbnail = null;
                GetFaceThumbnail(pos, ref strFaceName, THUMBNAIL_WIDTH, THUMBNAIL_HEIGHT, ref thumbnail);

                _thumbnails[pos].Thumbnail = thumbnail;
            }
            else
            {
                RefreshAll();
            }
        }

        private void UpdateButtonsStatus()
        {
            if (null == ActiveView)
            {
                insertButton.IsEnabled = false;
                duplicateButton.IsEnabled = false;
                deleteButton.IsEnabled = false;
            }
            else
            {
                // Insert and duplicate share the CanAddCanvas check.
                insertButton.IsEnabled = ActiveView.FaceNavigationController.CanAddCanvas();
                duplicateButton.IsEnabled = ActiveView.FaceNavigationController.CanAddCanvas();
                deleteButton.IsEnabled = ActiveView.FaceNavigationController.CanDeleteCanvas();
            }
        }

        /// <summary>
        /// Returns false when there is no active view or the controller supplies no thumbnail. A
        /// bitmap more than 10 percent taller than it is wide is stretched horizontally by 1.1. For
        /// example, 60 by 80 becomes 66 by 80, while 75 by 80 stays as it is, since 82.5 is not
        /// below 80. If building the transform throws, the original image is kept.
        /// </summary>
        private bool GetFaceThumbnail(int index, ref string faceName, int width, int height, ref ImageSource thumbnail)
        {
            if(null != ActiveView && ActiveView.FaceNavigationController.GetPageThumbnail(index, ref faceName, ref thumbnail, width, height))
            {
                if(thumbnail is BitmapSource && thumbnail.Width * 1.1 < thumbnail.Height)
                {
                    ImageSource srcImage = thumbnail;
                    try
                    {
                        BitmapSource bitmapSource = thumbnail as BitmapSource;
                        TransformedBitmap transformedBitmap = new TransformedBitmap();
                        transformedBitmap.BeginInit();
                        transformedBitmap.Source = bitmapSource;
                        transformedBitmap.Transform = new ScaleTransform(1.1, 1);
                        transformedBitmap.EndInit();
                        thumbnail = transformedBitmap;
                    }
                    catch(Exception)
                    {
                        thumbnail = srcImage;
                    }
                }
                return true;
            }
            return false;
        }

        private void RefreshAll(int count)
        {
            // Detached so that clearing and refilling the list, which resets the selection, does
            // not navigate the view.
            lstItems.SelectionChanged -= new SelectionChangedEventHandler(this.lstItems_SelectionChanged);
            _thumbnails.Clear();

            string faceName = "";
            ImageSource thumbnail = null;
            for (int n = 0; n < count; ++n)
            {
                if (GetFaceThumbnail(n, ref faceName, THUMBNAIL_WIDTH, THUMBNAIL_HEIGHT, ref thumbnail))
                {
                    NavigationItemObject item = new NavigationItemObject();
                    item.Description = faceName;
                    item.Thumbnail = thumbnail;

                    _thumbnails.Add(item);
                }
            }

            // Reattached before RefreshAll() sets SelectedIndex. When the index changes, that
            // assignment reaches lstItems_SelectionChanged, which asks the controller to go to the
            // cursor page the index came from.
            lstItems.SelectionChanged += new SelectionChangedEventHandler(this.lstItems_SelectionChanged);
        }

        private void RefreshAll()
        {
            if(null == ActiveView)
            {
                RefreshAll(0);
                return;
            }

            int count = 0;
            // If the page count cannot be read, the existing list is kept as it is.
            if (!ActiveView.FaceNavigationController.GetPageCount(ref count)) return;

            if (ActiveView.Document.DocType == MonetData.Enum.PADocumentType.eMagnet)
            {
                count = 1;
            }

            RefreshAll(count);

            int currentIndex = 0;
            // The return value is ignored, so if the cursor is not reported, whatever index is
            // left in currentIndex is selected: 0 unless the call changed it.
            ActiveView.FaceNavigationController.GetCursorPosition(ref currentIndex);
            lstItems.SelectedIndex = currentIndex;
        }

        /// <summary>
        /// currentIndex must lie within _thumbnails, or the indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void RefreshItem(int currentIndex)
        {
            string faceName = "";
            ImageSource thumbnail = null;
            if (GetFaceThumbnail(currentIndex, ref faceName, THUMBNAIL_WIDTH, THUMBNAIL_HEIGHT, ref thumbnail))
            {
                _thumbnails[currentIndex].Description = faceName;
                _thumbnails[currentIndex].Thumbnail = thumbnail;
            }
        }

        private void lstItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (null == ActiveView) return;
            if (m_bInitializing) return;

            if (lstItems.Items.Count > 0)
            {
                // Runs before the page change, while the previous page is still current.
                AlreVio.EndPhotoFrameEditing.DoIt();

                m_bInitializing = true;
                ActiveView.FaceNavigationController.DoNavGotoPage(lstItems.SelectedIndex);
                m_bInitializing = false;
            }
        }

        /// <summary>
        /// Each of the three button handlers only rebuilds the list and button states; none asks
        /// the controller to add, copy or remove a page.
        /// </summary>
        private void insertButton_Click(object sender, RoutedEventArgs e)
        {
            RefreshAll();
            UpdateButtonsStatus();
        }

        private void duplicateButton_Click(object sender, RoutedEventArgs e)
        {
            RefreshAll();
            UpdateButtonsStatus();
        }

        private void deleteButton_Click(object sender, RoutedEventArgs e)
        {
            RefreshAll();
            UpdateButtonsStatus();
        }
        #endregion
    }
}
