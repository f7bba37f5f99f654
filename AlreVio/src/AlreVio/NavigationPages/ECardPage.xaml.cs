/*
 * Drives the e-card step in three output modes picked by radio buttons: a movie built by the
 * view's EcardController and played in mediaElement1, one JPEG combined from the active document's
 * pages, or an animated GIF looped in mediaElement2. The shell calls ReloadEcardPage with a
 * document or a view, which sets _view and _controller and reloads whichever mode is checked;
 * LeaveEcardPage tears down that mode and the view. Generated media is copied to fresh temp names
 * before display, and the latest image and GIF paths are kept so the email and save handlers can
 * reuse them or rebuild them when null. Email goes through MAPI after registry checks for a mail
 * client, and a sent card may lead to a print-info prompt. A DispatcherTimer copies playback
 * position onto the timeline slider, while user moves of the slider seek the movie.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Input;
using MonetData;
using MonetData.Struct;
using System.Windows.Threading;
using MonetEngine; 
using MonetEngine.Controller;
using System.Drawing;
using AlreVio.Windows;
using ShareModule;
using ShareModule.Facebook;
using System.Windows.Media.Imaging;
using Telranix.PrintArtist.InterOp;
using ConfigReader = Telranix.PrintArtist.InterOp.ConfigReader;
using Microsoft.Win32; 
using AlreVio.Feature.Share;


namespace AlreVio.NavigationPages
{
	// Interaction logic for ECardPage.xaml
	public partial class ECardPage : UserControl
	{
		#region Fields
		/// <summary>
		/// Taken from _view.EcardController in ReloadEcardPage; movie, sound, music and timing
		/// calls all go through it, so ReloadEcardPage must run before any of those handlers or
		/// ReloadAnimation.
		/// </summary>
		private EcardController _controller;
		/// <summary>
		/// Each tick calls OnPlaybackPositionChanged. It is started by ReloadAnimation and OnPlay,
		/// and stopped by slider drags, movie rebuilds and LeaveAnimationPanel.
		/// </summary>
		private DispatcherTimer _timer;
		/// <summary>
		/// Either created from a document or handed in by ReloadEcardPage; LeaveEcardPage destroys
		/// it only when mainGrid holds it directly.
		/// </summary>
		private MonetView _view;
		/// <summary>
		/// Stored by setEmailPageMode.
		/// </summary>
		private Boolean _EmailMode = false;  
		/// <summary>
		/// Becomes true once ReloadAnimation has initialized the controller; the image and GIF
		/// branches of RadioButton_Checked call LeaveAnimationPanel, which uninitializes the
		/// controller, only while this is true.
		/// </summary>
		private bool _ControllerInitialized;

        /// <summary>
        /// Latest combined JPEG from ReloadEmailImage (a temp name plus ".jpg"); null until the
        /// first build succeeds, and OnEmailImage and OnSaveImage rebuild it when null.
        /// </summary>
        private string EmailImageFilePath;
        /// <summary>
        /// Latest GIF from ReloadAnimatedGIF, set only after SaveAsAnimatedGIF returns; if that
        /// call throws, the field keeps its earlier value, which may be null.
        /// </summary>
        private string EmailGIFFilePath;
		#endregion

		#region Constructor
		public ECardPage()
		{
			try
			{
				InitializeComponent();

				// TimeSpan(500) is 500 ticks of 100 ns, i.e. 50 microseconds, so at background
				// priority the slider is refreshed about as often as the dispatcher is idle.
				_timer = new DispatcherTimer(new TimeSpan(500), DispatcherPriority.Background, OnPlaybackPositionChanged, Dispatcher);
				// This DispatcherTimer constructor overload starts the timer at once, so it is
				// stopped here until a movie is loaded.
				_timer.Stop();
				Loaded += Page_Loaded;
			}
			catch (Exception)
			{
			}
		}

		private void Page_Loaded(object sender, RoutedEventArgs e)
		{
			// With A4 paper configured, the "Logo_UK" resource replaces the logo set in XAML; this
			// runs on every Loaded event.
			if (ConfigReader.PaperSizeIsA4())
			{
				_imgLogo.Source = Application.Current.FindResource("Logo_UK") as BitmapImage;
			}
		}

		#endregion

		#region public function to be called by Shell to leave animation panel
		/// <summary>
		/// The player is stopped and its Source cleared first so the temp movie copy is released,
		/// then the slider is synced. The controller is uninitialized, and the speed handler is
		/// detached so combo changes made while away never reach that uninitialized controller.
		/// </summary>
		private void LeaveAnimationPanel()
		{
			mediaElement1.Stop();
			mediaElement1.Source = null;
			_timer.Stop();
			OnPlaybackPositionChanged(null, null); //reset bullseye position
			_controller.Uninitialize();
			UnregisterEventHandler();
		}

        /// <summary>
        /// Only releases the GIF player; the controller is left alone because GIF mode never
        /// initializes it.
        /// </summary>
        private void LeaveGIFPanel()
        {
            mediaElement2.Stop();
            mediaElement2.Source = null; 
        }

		public void LeaveEcardPage()
		{
            // Only the checked mode is torn down; image mode holds no player, so it needs nothing
            // beyond removing the view.
            if (EcardVideoBtn.IsChecked == true)
            {
                LeaveAnimationPanel();
            }
            if (EcardGIFBtn.IsChecked == true)
            {
                LeaveGIFPanel();
            }

          
			// Destory runs only when mainGrid is the view's direct parent.
			if (mainGrid.Children.Contains(_view))
			{
				mainGrid.Children.Remove(_view);
				_view.Destory(true, false);
			}
		}
		#endregion

		#region public function to be callled by Shell to re-initialize animation panel
		public void ReloadAnimation()
		{
			// The speed handler is attached here and detached again by LeaveAnimationPanel, so
			// each reload and leave must come in pairs.
			RegisterEventHandler();


			// The WPF logo resource is re-encoded as BMP into memory and read back as a
			// System.Drawing.Bitmap, the type the controller's Initialize takes.
			BitmapImage bimg = Application.Current.FindResource("ProductLogo") as BitmapImage;

			using (MemoryStream outStream = new MemoryStream())
			{
				BitmapEncoder enc = new BmpBitmapEncoder();
				enc.Frames.Add(BitmapFrame.Create(bimg));
				enc.Save(outStream);
				Bitmap logo = new Bitmap(outStream);
				_controller.Initialize(logo);
			}

			_ControllerInitialized = true;

			// Does nothing unless the controller reports the media obsolete, so reloading with
			// unchanged data keeps the current movie.
			RebuildMovie();
			UpdateUI();

			mediaElement1.Visibility = System.Windows.Visibility.Visible;
			_errorReport.Visibility = System.Windows.Visibility.Hidden;

			// Needs the Source set by RebuildMovie and the list bound by UpdateUI, so it must
			// follow both.
			ShowFirstFrame();
			ClearField();
			_timer.Start();
		}

		public void ReloadEcardPage(Object arg)
		{
			// The page must be Visible before this call; otherwise an exception with localized
			// text is thrown.
			if (this.Visibility != System.Windows.Visibility.Visible)
			{
				String msg = App.StrDict["strMakethisvisiblebeforecallingthis"];
				throw new System.Exception(msg);
			}

			///recreate view and its parent
			if (arg is MonetDocument)
			{
				// A new view is placed in _viewHolder, measured and the shell laid out before its
				// EcardController is read below.
				_view = MonetView.CreateView(arg as MonetDocument, false);
				_viewHolder.Child = _view;
				_view.Measure(new System.Windows.Size(10, 10));
				App.Shell.UpdateLayout();
			}
			else if (arg is MonetView)
			{
				_view = arg as MonetView;
			}

			// An argument that is neither a document nor a view leaves _view as it was; if _view
			// is still null this line throws NullReferenceException.
			_controller = _view.EcardController;


            if (EcardVideoBtn.IsChecked == true)
            {
                ReloadAnimation();
                return;
            }

            if(EcardImageBtn.IsChecked == true)
            {
                ReloadEmailImage();
                return;
            }

            // GIF is the fallback when neither the video nor the image button is checked.
            ReloadAnimatedGIF();
            
		}

		private void ResetMediaElement(String aviPath)
		{
			//copy to move the avi file to somewhere else, so as to get a new file name
			String tmpAviFile = String.Empty;
			// GetTempFileName creates an empty placeholder such as "tmp1.tmp"; appending ".avi"
			// gives "tmp1.tmp.avi", a path no earlier movie used, and the copy overwrites it if it
			// exists. The placeholder stays on disk.
			tmpAviFile = Path.GetTempFileName();
			tmpAviFile += ".avi";
			File.Copy(aviPath, tmpAviFile, true);
			mediaElement1.Source = new Uri(tmpAviFile);
		}

        private void ResetGIFMediaElement(String gifPath)
        {
            //copy to move the gif file to somewhere else, so as to get a new file name
            String tmpgifFile = String.Empty;
            // Same fresh-name scheme as ResetMediaElement, with ".gif" appended.
            tmpgifFile = Path.GetTempFileName();
            tmpgifFile += ".gif";
            File.Copy(gifPath, tmpgifFile, true);
            mediaElement2.Source = new Uri(tmpgifFile);
        }

        private void ResetImageView(String jpgPath)
        {
            // A missing JPEG leaves EmailImage showing its previous picture.
            if (File.Exists(jpgPath))
            {
                String tmpjpgFile = String.Empty;
                tmpjpgFile = Path.GetTempFileName();
                tmpjpgFile += ".jpg";
                File.Copy(jpgPath, tmpjpgFile, true);
                BitmapImage bi3 = new BitmapImage();
                bi3.BeginInit();
                bi3.UriSource = new Uri(tmpjpgFile);
                bi3.EndInit();
                EmailImage.Source = bi3;
            }    
        }

		private void ShowFirstFrame()
		{
			// Runs only with a loaded movie and at least one face.
			if (null != mediaElement1.Source && _controller.GetEcardData().EcardFaceDataList.Count > 0)
			{
				// Setting SelectedIndex to 0 raises SelectionChanged, which seeks; when it is
				// already 0 no event fires, so the handler is called directly with null arguments.
				if (listView1.SelectedIndex != 0)
				{
					listView1.SelectedIndex = 0;
				}
				else
				{
					OnFaceItemSelectionChanged(null, null);
				}
			}
		}
		#endregion

		#region private method
		private void OnPlaybackPositionChanged(object sender, EventArgs e)
		{
			// The handler is detached during the assignment so this programmatic update does not
			// run OnSliderPositionChanged, which would pause playback and seek.
			_timelineSlider.ValueChanged -= OnSliderPositionChanged;
			_timelineSlider.Value = mediaElement1.Position.TotalMilliseconds;
			_timelineSlider.ValueChanged += OnSliderPositionChanged;
		}


		private void RegisterEventHandler()
		{
			_comboBoxSpeed.SelectionChanged += _comboBoxSpeed_SelectionChanged;
		}

		private void UnregisterEventHandler()
		{
			_comboBoxSpeed.SelectionChanged -= _comboBoxSpeed_SelectionChanged;
		}

		private void RebuildMovie()
		{
			// The controller alone decides when a rebuild is needed; callers may call this freely.
			if (false == _controller.IsMediaObsolete)
				return;

			if (null != mediaElement1.Source)
			{
				#region remove previous movie
				_timer.Stop();
				// The Source is the temp copy made by ResetMediaElement, so deleting it never
				// touches the controller's own AVI file.
				String oldAviFile = mediaElement1.Source.OriginalString;
				mediaElement1.Stop();
				mediaElement1.Source = null;
                if (File.Exists(oldAviFile))
				    File.Delete(oldAviFile);
				// Dropping the last four characters strips ".avi": "tmp1.tmp.avi" becomes
				// "tmp1.tmp", the placeholder GetTempFileName created in ResetMediaElement.
				String oldwmvFile = oldAviFile.Substring(0, oldAviFile.Length - 4);
				if (File.Exists(oldwmvFile))
					File.Delete(oldwmvFile);
				#endregion
			}

			Cursor oldCursor = this.Cursor;
			this.Cursor = System.Windows.Input.Cursors.Wait;

			// A wait cursor is shown while the controller regenerates the movie.
			_controller.UpdateMovie();

			EcardData ed = _controller.GetEcardData();
			// The player always opens a fresh copy of ed.AVIFileName, never the controller's file
			// itself.
			ResetMediaElement(ed.AVIFileName);
			
			this.Cursor = oldCursor;
		}

		private void _comboBoxSpeed_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// SelectedIndex is cast straight to MovieTimingEnum, so the combo items must be in the
			// enum's order; an index of -1 would give a value outside the listed members.
			_controller.SetMovieTiming(
				(EcardData.MovieTimingEnum)_comboBoxSpeed.SelectedIndex);
		}

		private void UpdateUI()
		{
			// The speed handler is detached while DataContext changes, so selection changes coming
			// from binding do not call SetMovieTiming.
			UnregisterEventHandler();
			// The selection is captured before rebinding ItemsSource and restored afterwards when
			// one existed.
			int selectedIndex = listView1.SelectedIndex;

			EcardData ed = _controller.GetEcardData();
			this.DataContext = ed;
			listView1.ItemsSource = ed.EcardFaceDataList;

			if (selectedIndex >= 0)
				listView1.SelectedIndex = selectedIndex;

			// Button text and the remove button follow whether background music is set.
			if (!string.IsNullOrEmpty(ed.EcardBackgoundMusicName))
			{
				btnAddMusic.Content = App.StrDict["strChangeMusic"];
				btnRemoveMusic.Visibility = System.Windows.Visibility.Visible;
			}
			else
			{
				btnAddMusic.Content = App.StrDict["strAddMusic"];
				btnRemoveMusic.Visibility = System.Windows.Visibility.Hidden;
			}

			UpdateSoundButtonStatus();
			RegisterEventHandler();
		}
		#endregion
		
		#region events
		private void OnPlay(object sender, RoutedEventArgs e)
		{
			if (mediaElement1.Source == null)
			{
				// A movie must already be loaded; play is reached only after ReloadAnimation.
				throw new InvalidOperationException("cannot be here, recheck workflow");
			}


			if (_controller.IsMediaObsolete)
			{
				#region rebuild the movie if positional_data has been dirtied
				RebuildMovie();
				#endregion
			}

			if (_timelineSlider.Value == _timelineSlider.Maximum)
			{
				/*
					strange issue & temp fix
					with WMP10, user clicked play button to play until the end of movie and then stopped it manually, 
					then played it again, a black screen will be played for a very short period in the beginning, 
					to avoid this behaviour either close & re-open the movie file, or stop it before playing it again.
				 */
				mediaElement1.Stop();
			}

			// The slider is in milliseconds: a value of 2500.7 truncates to 2500, giving a
			// position of 2.5 seconds.
			int val = (int)_timelineSlider.Value;
			TimeSpan ts = new TimeSpan(0, 0, 0, 0, val);
			mediaElement1.Position = ts;
			_timelineSlider.ValueChanged -= OnSliderPositionChanged;   // so that moviePosition is not moved when resuming playback
			this.mediaElement1.Play();
			_timelineSlider.ValueChanged += OnSliderPositionChanged;
			// The timer keeps the slider following playback until a pause via the slider or a
			// leave stops it.
			_timer.Start();
		}

		private void OnChangeSound(object sender, RoutedEventArgs e)
		{
			// Sounds belong to single faces, so a face must be selected.
			if (false == IsValidSelection()) return;

			Windows.MusicBrowserWindow wndBrowser = new Windows.MusicBrowserWindow(Windows.MusicBrowserWindow.Mode.Sound);
			wndBrowser.Owner = MonetFramework.MonetApplication.Me.MainWindow;
			wndBrowser.WindowStartupLocation = WindowStartupLocation.CenterOwner;

			bool? selected = wndBrowser.ShowDialog();
			if (selected.Value && null != wndBrowser.SelectedMusic)
			{
				_controller.SetFaceSoundFile(listView1.SelectedIndex, wndBrowser.SelectedMusic);
			}

			// Runs even when the dialog is cancelled, to refresh the sound buttons.
			UpdateUI();
		}

		private void OnRemoveSound(object sender, RoutedEventArgs e)
		{
			if (false == IsValidSelection()) return;

			_controller.SetFaceSoundFile(listView1.SelectedIndex, null);
			UpdateUI();
		}

        private void OnUploadToYoutube(object sender, RoutedEventArgs e)
        {
            HideErrorMessages();
            bool hasError = false;

            // A title is required; the error label stays visible until HideErrorMessages runs on
            // the next attempt.
            if (txtTitle.Text.Length < 1)
            {
                StyleMessageBox.Show(App.StrDict["strPleaseprovideatitle"]);
                lblErrMissingTitle.Visibility = Visibility.Visible;
                hasError = true;
            }

            if (hasError)
            {
                return;
            }

            Cursor oldCursor = this.Cursor;

            YouTubeCredentialsWindow wndYouTubeLogin = new YouTubeCredentialsWindow();
            wndYouTubeLogin.Owner = Window.GetWindow(this);
            wndYouTubeLogin.ShowDialog();

            // Nothing further happens unless the login dialog closed with a true result.
            if (wndYouTubeLogin.DialogResult != null)
            {
                if (wndYouTubeLogin.DialogResult.Value == true)
                {
                    UpdateUI();

                    YouTubeUploadWindow wndYouTubeUpload = new YouTubeUploadWindow();
                    wndYouTubeUpload.Owner = Window.GetWindow(this);
                    wndYouTubeUpload.Show();
                    wndYouTubeUpload.Focus();

                    RebuildMovie();
                    EcardData ed = _controller.GetEcardData();
                    String fileName = ed.AVIFileName;
                    String msgError = App.StrDict["strUnablecreateeCardtoYouTube"];
                    String msgTitle = App.StrDict["strYouTubeUploadError"];
                    if (String.IsNullOrEmpty(fileName))
                    {
                        wndYouTubeUpload.Close();
                        StyleMessageBox.Show(msgError, msgTitle);
                    }
                    if (File.Exists(fileName) == false)
                    {
                        wndYouTubeUpload.Close();
                        StyleMessageBox.Show(msgError, msgTitle);
                    }


                    wndYouTubeUpload.Close();
                    StyleMessageBox.Show("An error occurred while trying to upload the video file. " +
                                          "Your ecard was not uploaded.",
                                          msgTitle);
                }
            }
        }

		private void OnUploadToFacebook(object sender, RoutedEventArgs e)
		{
			// GetTempFileName creates the file, so it is used as the base name for the JPEG
			// export.
			String tempName = Path.GetTempFileName();
			String msgError = App.StrDict["strUnablecreateeCardtoFacebook"];
			String msgTitle = App.StrDict["strFacebook"];
			if (String.IsNullOrEmpty(tempName))
			{
				StyleMessageBox.Show(msgError, msgTitle);
				return;
			}
			if (File.Exists(tempName) == false)
			{
				StyleMessageBox.Show(msgError, msgTitle);
				return;
			}

			// Exports the active view's document, not _view, as one or more JPEGs whose paths are
			// collected in files and handed to the Facebook wizard.
			MonetDocument doc = MonetFramework.MonetApplication.Me.ActiveView.Document;
			StringCollection files = new StringCollection();
			doc.SaveAsJPEGs(tempName, files);

			FacebookWizard.StartWizard(this, files, false, false);
		}

		private void OnFaceItemSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			bool isValid = IsValidSelection();
			// The per-face sound buttons are enabled only for an in-range selection.
			_buttonChangeSound.IsEnabled = isValid;
			_buttonRemoveSound.IsEnabled = isValid;
			UpdateSoundButtonStatus();

			if (listView1.SelectedIndex >= 0 && null != mediaElement1.Source)
			{
				// Play followed by Pause leaves the player paused, so the position set below shows
				// as a still frame instead of playing.
				mediaElement1.Play();
				mediaElement1.Pause();
				EcardData ed = _controller.GetEcardData();
				// The list is bound to EcardFaceDataList, so the counts differ only while they are
				// out of step; indexing then could hit the wrong face.
				if (ed.EcardFaceDataList.Count != listView1.Items.Count)
				{
					/* do nothing if seeing such case */
					return;
				}
				// FrameStartTime is in milliseconds: 4200 seeks to 4.2 seconds.
				long selectedFrameTime = ed.EcardFaceDataList[listView1.SelectedIndex].FrameStartTime;
				TimeSpan ts = new TimeSpan(0, 0, 0, 0, (int)selectedFrameTime);
				mediaElement1.Position = ts;
			}
		}

		private void HideErrorMessages()
		{
			lblErrMissingTitle.Visibility = Visibility.Hidden;
		}

		private void UpdateSoundButtonStatus()
		{
			// With no selected face, the buttons keep their current text and visibility.
			MonetData.Struct.EcardFaceData efd = listView1.SelectedItem as EcardFaceData;
			if(efd == null) return;
			if (string.IsNullOrEmpty(efd.SoundName))
			{
				_buttonChangeSound.Content = App.StrDict["strAddSound"];
				_buttonRemoveSound.Visibility = Visibility.Hidden;
			}
			else
			{
				_buttonChangeSound.Content = App.StrDict["strChangeSound"];
				_buttonRemoveSound.Visibility = Visibility.Visible;
			}
		}

		private bool IsValidSelection()
		{
			// SelectedIndex is -1 when nothing is selected, so this is false then.
			int val = listView1.SelectedIndex;
			return (val >= 0 && val < listView1.Items.Count);
		}

		private void OnAddMusic(object sender, RoutedEventArgs e)
		{
			// Sets background music for the whole card, unlike OnChangeSound, which sets sound for
			// one face.
			Windows.MusicBrowserWindow wndBrowser = new Windows.MusicBrowserWindow(Windows.MusicBrowserWindow.Mode.Music);
			wndBrowser.Owner = MonetFramework.MonetApplication.Me.MainWindow;
			wndBrowser.WindowStartupLocation = WindowStartupLocation.CenterOwner;

			bool? selected = wndBrowser.ShowDialog();
			if (selected.Value && null != wndBrowser.SelectedMusic)
			{
				_controller.SetBackgoundSoundFile(wndBrowser.SelectedMusic);
			}

			UpdateUI();
		}

		private void OnRemoveMusic(object sender, RoutedEventArgs e)
		{
			_controller.SetBackgoundSoundFile(null);
			UpdateUI();
		}

		private void OnStop(object sender, RoutedEventArgs e)
		{
			// Pause keeps the position, so the next OnPlay resumes from the slider value.
			this.mediaElement1.Pause();
		}

		private void OnMediaOpened(object sender, RoutedEventArgs e)
		{
			try
			{
				// NaturalDuration has no TimeSpan until the length is known, and reading it then
				// throws; the catch leaves Maximum unchanged.
				_timelineSlider.Maximum = mediaElement1.NaturalDuration.TimeSpan.TotalMilliseconds;
			}
			catch (Exception)
			{ }
		}

		private void OnMediaFailed(object sender, ExceptionRoutedEventArgs e)
		{
			// The error panel is shown only when the config reports IsWMP10Installed as false;
			// otherwise a failure shows nothing.
			if (!ConfigReader.IsWMP10Installed())
			{
				this._errorReport.Visibility = System.Windows.Visibility.Visible;
			}
		}

		void OnSliderPositionChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			// The timer is stopped so it cannot overwrite the user's slider value; playback
			// resumes only through OnPlay, which restarts it.
			_timer.Stop();
			this.mediaElement1.Pause();
			int val = (int)_timelineSlider.Value;
			TimeSpan ts = new TimeSpan(0, 0, 0, 0, val);
			mediaElement1.Position = ts;
		}
		#endregion

        private bool IsOutlook2013_64()
        {
            // Looks under HKLM Wow6432Node for the 15.0 and then 16.0 keys; only a Bitness value
            // exactly equal to "x64" returns true, and missing keys or values fall through to
            // false.
            using (RegistryKey officeKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\Microsoft\\Office\\15.0\\Outlook"))
            {
                if(officeKey != null)
                {
                    string bitness = officeKey.GetValue("Bitness") as string;
                    if (!string.IsNullOrEmpty(bitness))
                    {
                        if (bitness == "x64")
                        {
                            //User is using outlook 64 bit
                            return true;
                        }
                    }
                }
            }
            
            using (RegistryKey officeKey2 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\Microsoft\\Office\\16.0\\Outlook"))
            {
                if (officeKey2 != null)
                {
                    string bitness = officeKey2.GetValue("Bitness") as string;
                    if (!string.IsNullOrEmpty(bitness))
                    {
                        if (bitness == "x64")
                        {
                            //User is using outlook 64 bit
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private bool IsEmailProgramInstalled()
        {
            // The default value of HKLM\SOFTWARE\Clients\Mail names the default mail client; any
            // non-empty name counts as installed.
            using (RegistryKey emailkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Clients\\Mail"))
            {
                if (emailkey != null)
                {
                    string strEmail = emailkey.GetValue("") as string;
                    if (!string.IsNullOrEmpty(strEmail))
                    {
                        return true;
                    }
                }
            }

            return false;        
        }

        //create a temporary image for email
        public void ReloadEmailImage()
        {
            // The temp file is the base name for the page JPEGs; with no active view the method
            // returns silently and the cached path is unchanged.
            String tempName = Path.GetTempFileName();
            String msgError = "An error occurred while trying to create an image for your project.";
            String msgTitle = "Email Error";
            if (String.IsNullOrEmpty(tempName))
            {
                StyleMessageBox.Show(msgError, msgTitle);
                return;
            }
            if (File.Exists(tempName) == false)
            {
                StyleMessageBox.Show(msgError, msgTitle);
                return;
            }
            if (MonetFramework.MonetApplication.Me.ActiveView == null)
                return;           //Get out of Function is there's no active view. 
            MonetDocument doc = MonetFramework.MonetApplication.Me.ActiveView.Document;
            StringCollection files = new StringCollection();

            doc.SaveAsJPEGs(tempName, files);
            // The pages are merged by Shell.CombineImages into one bitmap saved beside the
            // placeholder with ".jpg" added; when no JPEG was written, the cached path is left as
            // it was.
            if (files.Count >= 1)
            {
                System.Drawing.Bitmap combine = App.Shell.CombineImages(files);
                tempName += ".jpg";
                combine.Save(tempName, System.Drawing.Imaging.ImageFormat.Jpeg); 
                EmailImageFilePath = tempName;
                
                ResetImageView(tempName); 


                   
            }
        }

        public void ReloadAnimatedGIF()
        {
            // Same checks as ReloadEmailImage, but the GIF is written to the placeholder path
            // itself, with no extension added.
            String tempName = Path.GetTempFileName();
            String msgError = "An error occurred while trying to create an animated GIF for your project.";
            String msgTitle = "Email Error";
            if (String.IsNullOrEmpty(tempName))
            {
                StyleMessageBox.Show(msgError, msgTitle);
                return;
            }
            if (File.Exists(tempName) == false)
            {
                StyleMessageBox.Show(msgError, msgTitle);
                return;
            }
            if (MonetFramework.MonetApplication.Me.ActiveView == null)
                return;          //Get out of Function is there's no active view. 

            // Any exception is swallowed, so a failed export leaves EmailGIFFilePath as it was.
            try
            {
                MonetDocument doc = MonetFramework.MonetApplication.Me.ActiveView.Document;
                StringCollection files = new StringCollection();

                doc.SaveAsAnimatedGIF(tempName, files);
                EmailGIFFilePath = tempName;

                ResetGIFMediaElement(tempName);

            }
            catch (Exception)
            {
            }
        }

        
        public void OnEmailImage(object sender, RoutedEventArgs e)
        {
            // A mail client must be registered, and a 64-bit mail client from IsOutlook2013_64 is
            // refused.
            if (!IsEmailProgramInstalled())
            {
                string strMsg = App.StrDict["strEmailClientNotInstalled"]; 
                StyleMessageBox.Show(strMsg);
                return;
            }

            //we cannot email if the email client is 64 bit installed
            if (IsOutlook2013_64())
            {
                string strMsg = App.StrDict["strEmailVersionUnsupported"];
                StyleMessageBox.Show(strMsg);
                return;
            }
            
            // When MAPI is unavailable the help page is opened, but the attempt still continues.
            if (!MAPI.IsAvailable())
            {
                ShowHtmpHelp();
            }
            // The attachment is copied under the temp folder with a fixed name, "Ecard For You"
            // plus the extension, and overwrites any earlier copy.
            string emailtempName = System.IO.Path.GetTempPath();

            //If movie is an empty, not actually animated ECard
            if ((EcardImageBtn.IsChecked == true))
            {
                //make sure that there is an actual image...else, go and hget the image. 
                if (EmailImageFilePath == null)
                {
                    // A null path triggers one rebuild; if it is still null the user is told and
                    // nothing is sent.
                    ReloadEmailImage(); 
                }

                if (EmailImageFilePath == null)
                {
                    StyleMessageBox.Show("Unable to email blank document."); 
                    return;
                }

                //Blank document
                emailtempName += "\\Ecard For You.jpg";
                System.IO.File.Copy(EmailImageFilePath, emailtempName, true);
                
            }
            else
            {
                //Due to weird COM Object Issue, we need to stop the media first so the file is not locked
                this.mediaElement2.Stop();

                //make sure that there is an actual image...else, go and hget the image. 
                if (EmailGIFFilePath == null)
                {
                    ReloadAnimatedGIF(); 
                }

                if (EmailGIFFilePath == null)
                {
                    StyleMessageBox.Show("Unable to email blank document."); 
                    return;
                }

                emailtempName += "\\Ecard For You.gif";
                System.IO.File.Copy(EmailGIFFilePath, emailtempName, true);

            }

            using (MAPI mapi = new MAPI())
            {
                bool alreadyLogedIn = false;
                // alreadyLogedIn reports an existing session; help is shown only when logon failed
                // and no session existed.
                bool mapiLogged = mapi.LogOn(ref alreadyLogedIn);

                //the user canceled out of the Outlook warning window.
                if (!mapiLogged && !alreadyLogedIn)
                {
                    ShowHtmpHelp();
                    return;
                }

                #region send the mail
                List<string> destsName = new List<string>();
                List<string> destsAddr = new List<string>();

                // Both recipient lists are empty.
                bool nailSent = mapi.Send(App.StrDict["strAnECardforYou"], destsName, destsAddr, emailtempName);
                mapi.LogOff();

                if (!nailSent && !alreadyLogedIn)
                {
                        //the user canceled out of the Outlook warning window.
                    ShowHtmpHelp();
                    return;
                }
                #endregion
            }

            //Sucessfully saved ecard - get document and add Print Info
            MonetDocument curDoc = MonetFramework.MonetApplication.Me.ActiveView.Document;


            // The print-info prompt appears only for layouts outside "Layouts - Blanks", documents
            // whose type is not BLANK, and only when the SavePrintInfo setting is on.
            if (!string.IsNullOrEmpty(curDoc.LayoutPath) && !curDoc.LayoutPath.Contains("Layouts - Blanks"))
            {
                if (curDoc.DocType != MonetData.Enum.PADocumentType.BLANK)
                {
                    if (PrintArtistNetShell.Properties.Settings.Default.SavePrintInfo == true)
                    {
                        SaveInfoPrompt SavePromptWindow = new SaveInfoPrompt();
                        bool? result = SavePromptWindow.ShowDialog();

                        if (result == true)
                        {
                            SaveInfo SaveInfoWindow = new SaveInfo(curDoc.LayoutPath, false);
                            SaveInfoWindow.ShowDialog();
                        }
                    }
                }
            }
        }

        private void OnSaveImage(object sender, RoutedEventArgs e)
        {
            // Copies the cached image or GIF for the checked mode to a path the user picks,
            // rebuilding it first when none is cached.
            if (EcardImageBtn.IsChecked == true)
            {
                if (EmailImageFilePath == null)
                {
                    ReloadEmailImage(); 
                }
                if (EmailImageFilePath == null)
                {
                    StyleMessageBox.Show("Unable to save blank document.");
                    return;
                }
                Microsoft.Win32.SaveFileDialog saveDialog = new Microsoft.Win32.SaveFileDialog();
                 
                saveDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                saveDialog.FileName = "Ecard";
                saveDialog.Filter = "JPG Files(*.jpg)|*.jpg";
                bool? result = saveDialog.ShowDialog(); 
                if(result.Value)
                {
                    //Get the user selected file. 
                    string filename = saveDialog.FileName; 

                    System.IO.File.Copy(EmailImageFilePath, filename, true);
                    
                }
            }
            else
            {
                if (EmailGIFFilePath == null)
                {
                    ReloadAnimatedGIF(); 
                }
                if (EmailGIFFilePath == null)
                {
                    StyleMessageBox.Show("Unable to save blank document.");
                    return;
                }
                Microsoft.Win32.SaveFileDialog saveDialog = new Microsoft.Win32.SaveFileDialog();

                saveDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                saveDialog.FileName = "Ecard";
                saveDialog.Filter = "GIF Files(*.gif)|*.gif";
                bool? result = saveDialog.ShowDialog(); 
                if(result.Value)
                {
                    //Get the user selected file. 
                    string filename = saveDialog.FileName; 

                    System.IO.File.Copy(EmailGIFFilePath, filename, true);
                }
            }
            
        }
        private void OnSend(object sender, RoutedEventArgs e)
        {

            if (!IsEmailProgramInstalled())
            {
                string strMsg = App.StrDict["strEmailClientNotInstalled"];
                StyleMessageBox.Show(strMsg);
                return;
            }

            //we cannot email if the email client is 64 bit installed
            if (IsOutlook2013_64())
            {
                string strMsg = App.StrDict["strEmailVersionUnsupported"]; 
                StyleMessageBox.Show(strMsg);
                return;
            }
          
            // Sends the AVI movie itself, so it is rebuilt first if the controller marks it
            // obsolete.
            RebuildMovie();

            EcardData ed = _controller.GetEcardData();
            // The controller's AVI is attached, not the player's temp copy.
            String fileName = ed.AVIFileName;
            String msg = App.StrDict["strUnablecreateCardemail"];
            if (String.IsNullOrEmpty(fileName))
            {
                StyleMessageBox.Show(msg);
                return;
            }
            if (File.Exists(fileName) == false)
            {
                StyleMessageBox.Show(msg);
                return;
            }

            if (!MAPI.IsAvailable())
            {
                ShowHtmpHelp();
            }


            using (MAPI mapi = new MAPI())
            {
                bool alreadyLogedIn = false;
                // Same logon and help rules as in OnEmailImage.
                bool mapiLogged = mapi.LogOn(ref alreadyLogedIn);

                //the user canceled out of the Outlook warning window.
                if (!mapiLogged && !alreadyLogedIn)
                {
                    ShowHtmpHelp();
                    return;
                }

                #region send the mail
                List<string> destsName = new List<string>();
                List<string> destsAddr = new List<string>();

                bool nailSent = mapi.Send(App.StrDict["strAnECardforYou"], destsName, destsAddr, fileName);
                mapi.LogOff();

                if (!nailSent && !alreadyLogedIn)
                {
                        //the user canceled out of the Outlook warning window.
                    ShowHtmpHelp();
                    return;
                }
                #endregion
            }

            //Sucessfully saved ecard - get document and add Print Info
            MonetDocument curDoc = MonetFramework.MonetApplication.Me.ActiveView.Document;


            // Same print-info conditions as after emailing an image.
            if (!string.IsNullOrEmpty(curDoc.LayoutPath) && !curDoc.LayoutPath.Contains("Layouts - Blanks"))
            {
                if (curDoc.DocType != MonetData.Enum.PADocumentType.BLANK)
                {
                    if (PrintArtistNetShell.Properties.Settings.Default.SavePrintInfo == true)
                    {
                        SaveInfoPrompt SavePromptWindow = new SaveInfoPrompt();
                        bool? result = SavePromptWindow.ShowDialog();

                        if (result == true)
                        {
                            SaveInfo SaveInfoWindow = new SaveInfo(curDoc.LayoutPath, false);
                            SaveInfoWindow.ShowDialog();
                        }
                    }
                }
            }
        }

        void ShowHtmpHelp()
        {
            try
            {
                // The help file ships beside the exe, not in the working directory (wherever the
                // program was started from). If it cannot be launched, a plain message is shown instead.
                System.Diagnostics.Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MAPI_Help.htm"));
            }
            catch
            {
                StyleMessageBox.Show(App.StrDict["strTheemailwasnotsent"], ConfigReader.AssemblyTitle);
            }
        }

        private void OnSave(object sender, RoutedEventArgs e)
        {
            // Rebuilds first so the saved AVI matches current edits; the default file name is the
            // title text.
            RebuildMovie();

            Microsoft.Win32.SaveFileDialog saveDialog = new Microsoft.Win32.SaveFileDialog();
            saveDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            saveDialog.FileName = txtTitle.Text;
            saveDialog.Filter = App.StrDict["strAVIFilesFilter"];
			if (saveDialog.ShowDialog().Value)
			{
				// Copies the controller's AVI, not the temp copy the player holds.
				System.IO.File.Copy(_controller.GetEcardData().AVIFileName, saveDialog.FileName, true);
			}
        }

        private void OnRewind(object sender, RoutedEventArgs e)
        {
            // Stop returns the player to the start; while the timer runs, the slider follows.
            this.mediaElement1.Stop();
        }
        #region Window Button methods
        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Shell.BrowserZENMEZOOnline();

        }
        #endregion


        /// <summary>
        /// Each step label is renumbered by replacing its first character, e.g. "3. Timing" becomes
        /// "4. Timing" in email mode; every label must hold a non-empty string or Substring throws.
        /// </summary>
        public void setEmailPageMode(bool isEmailMode)
        {
            _EmailMode = isEmailMode;
            if (isEmailMode)
            {
                // Email mode shows the email steps and numbers label4, sounds, timing and the last
                // step 2 to 5.
                emailstack.Visibility = System.Windows.Visibility.Visible;
                string strContent = (string)label4.Content;

                label4.Content = "2" + strContent.Substring(1);

                strContent = (string)lblStepSounds.Content;
                lblStepSounds.Content = "3" + strContent.Substring(1);

                strContent = (string)lblStepTiming.Content;
                lblStepTiming.Content = "4" + strContent.Substring(1);

                strContent = (string)lblLastStep.Content;
                lblLastStep.Content = "5" + strContent.Substring(1);

                PageTitle1.Text = App.StrDict["strECard"];
                PageTitle2.Text = PageTitle1.Text;
            }
            else
            {
                // Share mode hides the email steps, shows the share controls and numbers sounds,
                // timing and the last share step 2 to 4.
                emailstack.Visibility = System.Windows.Visibility.Hidden;
                sharefields.Visibility = System.Windows.Visibility.Visible;
                sharestack.Visibility = System.Windows.Visibility.Visible;

                string strContent = (string)lblStepSounds.Content;
                lblStepSounds.Content = "2" + strContent.Substring(1);

                strContent = (string)lblStepTiming.Content;
                lblStepTiming.Content = "3" + strContent.Substring(1);

                strContent = (string)lblLastStepShare.Content;
                lblLastStepShare.Content = "4" + strContent.Substring(1);

                PageTitle1.Text = App.StrDict["strShare"];
                PageTitle2.Text = PageTitle1.Text;
            }
            // Selecting the first face runs the selection handler, which seeks the movie when one
            // is loaded.
            listView1.SelectedIndex = 0;
        }

        private void ClearField()
        {
            // Empties the title, which OnUploadToYoutube requires and OnSave uses as the file
            // name.
            txtTitle.Text = "";
        }

        private void mediaElement1_MediaEnded(object sender, RoutedEventArgs e)
        {
            //it seems WMP10 setting has issue, the end part of the video is not played  
            this.mediaElement1.Stop();
        }



        /// <summary>
        /// Shared by the three mode buttons: it swaps visible panels, then builds that mode's
        /// output. ReloadAnimation needs _controller, so video mode can work only after
        /// ReloadEcardPage has run.
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {

            if (EcardImageBtn.IsChecked == true)
            {
                VideoPanel.Visibility = System.Windows.Visibility.Collapsed;
                ImagePanel.Visibility = System.Windows.Visibility.Visible;
                VideoControlsPanel.Visibility = System.Windows.Visibility.Collapsed;
                EmailImageView.Visibility = System.Windows.Visibility.Visible;
                GIFView.Visibility = System.Windows.Visibility.Collapsed;
                mediaElement1.Visibility = System.Windows.Visibility.Collapsed;
                mediaElement2.Visibility = System.Windows.Visibility.Collapsed;

                ReloadEmailImage(); 

                // The animation's resources are released only if ReloadAnimation initialized the
                // controller.
                if (_ControllerInitialized)
                {
                    LeaveAnimationPanel();
                }
            }
            else if (EcardVideoBtn.IsChecked == true)
            {
                VideoPanel.Visibility = System.Windows.Visibility.Visible;
                ImagePanel.Visibility = System.Windows.Visibility.Collapsed;
                VideoControlsPanel.Visibility = System.Windows.Visibility.Visible;
                EmailImageView.Visibility = System.Windows.Visibility.Collapsed;
                mediaElement1.Visibility = System.Windows.Visibility.Visible;
                GIFView.Visibility = System.Windows.Visibility.Collapsed;
                mediaElement2.Visibility = System.Windows.Visibility.Collapsed;
                VideoView.Visibility = System.Windows.Visibility.Visible;

                ReloadAnimation(); 
            }
            else
            {
                VideoPanel.Visibility = System.Windows.Visibility.Collapsed;
                VideoView.Visibility = System.Windows.Visibility.Collapsed;
                ImagePanel.Visibility = System.Windows.Visibility.Visible;
                VideoControlsPanel.Visibility = System.Windows.Visibility.Collapsed;
                EmailImageView.Visibility = System.Windows.Visibility.Collapsed;
                mediaElement1.Visibility = System.Windows.Visibility.Collapsed;
                mediaElement2.Visibility = System.Windows.Visibility.Visible;
                GIFView.Visibility = System.Windows.Visibility.Visible;
                ReloadAnimatedGIF();
                if (_ControllerInitialized)
                {
                    LeaveAnimationPanel();
                }

            }
        }

        private void mediaElement2_MediaEnded(object sender, RoutedEventArgs e)
        {
            // Loops the GIF by restarting from one second, not from zero.
            this.mediaElement2.Position = new TimeSpan(0, 0, 1); 
            this.mediaElement2.Play(); 

        }
    }
}
