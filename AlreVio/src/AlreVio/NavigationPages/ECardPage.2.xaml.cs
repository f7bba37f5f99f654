/*
 * Drives a page that previews, edits and shares a movie built from a document's faces.
 * ReloadEcardPage binds the page to a view's controller, rebuilds the movie if the controller
 * reports it obsolete, and loads a temp copy of the movie into the media player. A dispatcher
 * timer keeps the timeline slider in step with playback, and moving the slider seeks the player.
 * Sound, music and timing edits go to the controller, after which UpdateUI refreshes the bindings
 * and buttons. Save, mail and upload actions call RebuildMovie first so they use a current file,
 * and LeaveEcardPage undoes what ReloadEcardPage set up.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;

using MonetData.Struct;

using MonetEngine;
using AlreVio;
using AlreVio.Feature.Share;
using AlreVio.NavigationPages;
using AlreVio.Windows;
using MonetData;
using ShareModule.Facebook;


using Microsoft.Win32;

using Google.GData.Client;
using Google.GData.YouTube;
using Google.GData.Extensions;
using Google.YouTube;
using Telranix.PrintArtist.InterOp;

namespace AlreVio.NavigationPages {
public partial class ECardPage : UserControl {
	/// <summary>
	/// Taken from the current view in ReloadEcardPage, so it is unset until that method has run
	/// once.
	/// </summary>
	private MonetEngine.Controller.EcardController _controller;
	/// <summary>
	/// Polls playback position to move the slider. Started by ReloadEcardPage and OnPlay, and
	/// stopped by LeaveEcardPage, RebuildMovie and any slider drag.
	/// </summary>
	private System.Windows.Threading.DispatcherTimer _timer;

	private MonetView _view;

	public ECardPage() {
		InitializeComponent();
		// The interval is 500 ticks, which is 50 microseconds, so the callback runs as often as
		// Background priority allows. This constructor starts the timer at once, which is why the
		// next line stops it.
		_timer = new System.Windows.Threading.DispatcherTimer(new TimeSpan(500), System.Windows.Threading.DispatcherPriority.Background, OnPlaybackPositionChanged, Dispatcher);
		_timer.Stop();
		Loaded += Page_Loaded;
	}
	
	void Page_Loaded(object sender, RoutedEventArgs e)
	{
		// Only the A4 paper setting swaps the logo. Otherwise the logo from the markup stays.
		if (ConfigReader.PaperSizeIsA4())
		{
			_imgLogo.Source = Application.Current.FindResource("Logo_UK") as BitmapImage;
		}
	}

	public void LeaveEcardPage() {
		// Clears the source so the temp copy is no longer held by the player.
		mediaElement1.Stop();
		mediaElement1.Source = null;
		_timer.Stop();
		// Syncs the slider one last time through the same path the timer uses, so the slider's
		// seek handler is not triggered.
		OnPlaybackPositionChanged(null, null);
		_controller.Uninitialize();
		UnregisterEventHandler();

		// The guard keeps Destory from running on a view that was never placed in mainGrid.
		if (mainGrid.Children.Contains(_view)) {
			mainGrid.Children.Remove(_view);
			_view.Destory(true, false);
		}
	}
	public void ReloadEcardPage(object arg) {
		string msg;
		// The page must already be visible, or the method throws a localized exception before
		// touching any state.
		if (Visibility != Visibility.Visible) {
			msg = App.StrDict["strMakethisvisiblebeforecallingthis"];
			throw new System.Exception(msg);
		}

		if (arg is MonetDocument) {
			_view = MonetView.CreateView(arg as MonetDocument, false);
			_viewHolder.Child = _view;
			// Measures the new view and runs a layout pass on the shell before its controller is
			// read and initialized.
			_view.Measure(new System.Windows.Size(10, 10));
			App.Shell.UpdateLayout();

		} else if (arg is MonetView) {
			// If arg is neither a document nor a view, the previously held _view and its
			// controller are reused.
			_view = arg as MonetView;
		}
		
		_controller = _view.EcardController;
		RegisterEventHandler();

		BitmapImage productLogo = Application.Current.FindResource("ProductLogo") as BitmapImage;
		// Converts the WPF logo resource into a System.Drawing.Bitmap by encoding it as BMP into
		// memory and reading it back, because the controller takes a GDI+ bitmap.
		using (MemoryStream stream = new MemoryStream()) {
			BitmapEncoder encoder = new BmpBitmapEncoder();
			encoder.Frames.Add(BitmapFrame.Create(productLogo));
			encoder.Save(stream);
			Bitmap productLogoBitmap = new Bitmap(stream);
			_controller.Initialize(productLogoBitmap);
		}
	
		RebuildMovie();
		UpdateUI();
	
		mediaElement1.Visibility = Visibility.Visible;
		_errorReport.Visibility = Visibility.Collapsed;

		// ShowFirstFrame needs the media source that RebuildMovie set, so the order of these calls
		// matters.
		ShowFirstFrame();
		ClearField();
		
		_timer.Start();
	}
	
	private void ResetMediaElement(string aviPath) {
		// GetTempFileName creates an empty file at the returned path. Appending ".avi" gives a
		// second path, and the movie is copied there, so the player opens that copy and not
		// AVIFileName itself.
		string newTmpFilePath = Path.GetTempFileName();

		newTmpFilePath += ".avi";
		File.Copy(aviPath, newTmpFilePath, true);
		mediaElement1.Source = new Uri(newTmpFilePath);
	}


	private void ShowFirstFrame() {
		// Runs only when a movie is loaded and there is at least one face.
		if(null != mediaElement1.Source && _controller.GetEcardData().EcardFaceDataList.Count > 0) {
			if(listView1.SelectedIndex != 0) {
				// Changing the index raises SelectionChanged, which performs the seek. When the
				// index is already 0 no event fires, so the handler is called directly below.
				listView1.SelectedIndex = 0;
				return;
			}
			OnFaceItemSelectionChanged(null, null);
		}
	}


	private void OnPlaybackPositionChanged(object sender, EventArgs e) {
		// Detaches the slider handler while writing Value. Otherwise every timer tick would pause
		// the player and seek it to where it already is.
		_timelineSlider.ValueChanged -= OnSliderPositionChanged;
		_timelineSlider.Value = mediaElement1.Position.TotalMilliseconds;
		_timelineSlider.ValueChanged += OnSliderPositionChanged;
	}

	private void RegisterEventHandler() {
		_comboBoxSpeed.SelectionChanged += _comboBoxSpeed_SelectionChanged;
	}

	private void UnregisterEventHandler() {
		_comboBoxSpeed.SelectionChanged -= _comboBoxSpeed_SelectionChanged;
	}

	private void RebuildMovie() {
		// Nothing is deleted or regenerated unless the controller says its media is out of date.
		if (_controller.IsMediaObsolete == false)
			return;
		
		//remove temporary AVI file
		if(mediaElement1.Source != null) {
			_timer.Stop();
			// This is the ".avi" copy made by ResetMediaElement.
			string aviPath = mediaElement1.Source.OriginalString;
			mediaElement1.Stop();
			mediaElement1.Source = null;
			if(File.Exists	(aviPath)) File.Delete(aviPath);
			// Stripping the four-character ".avi" suffix gives the empty file GetTempFileName
			// created. For example, "tmp1A.tmp.avi" becomes "tmp1A.tmp", so both temp files are
			// removed.
			string wavePath = aviPath.Substring(0, aviPath.Length - 4);
			if(File.Exists(wavePath)) File.Delete(wavePath);
		}
		
		Cursor oldCursor = Cursor;
		Cursor = Cursors.Wait;
		_controller.UpdateMovie();

		EcardData ecardData = _controller.GetEcardData();
		// Copies the regenerated movie into a new temp pair and points the player at it.
		ResetMediaElement(ecardData.AVIFileName);

		Cursor = oldCursor;
	}

	void _comboBoxSpeed_SelectionChanged(object sender, SelectionChangedEventArgs e) {
		// The combo's item order must match the enum's numeric order. A SelectedIndex of -1 would
		// be cast as -1.
		_controller.SetMovieTiming((MonetData.Struct.EcardData.MovieTimingEnum)_comboBoxSpeed.SelectedIndex);
	}

	private void UpdateUI() {
		// Detached while the DataContext is replaced, so a rebinding that moves the combo's
		// selection does not write timing back to the controller.
		UnregisterEventHandler();
		
		// Saved first because assigning a new ItemsSource resets the list selection.
		int selIndex = listView1.SelectedIndex;

		EcardData ecardData = _controller.GetEcardData();
		DataContext = ecardData;
		
		listView1.ItemsSource = ecardData.EcardFaceDataList;
		if (selIndex >= 0)
			listView1.SelectedIndex = selIndex;

		// An empty or null music name means no background music, so only the Add caption is shown.
		if (!String.IsNullOrEmpty(ecardData.EcardBackgoundMusicName)) {
			btnAddMusic.Content = App.StrDict["strChangeMusic"];
			btnRemoveMusic.Visibility = Visibility.Visible;
		} else {
			btnAddMusic.Content = App.StrDict["strAddMusic"];
			btnRemoveMusic.Visibility = Visibility.Collapsed;
		}

		UpdateSoundButtonStatus();

		RegisterEventHandler();
	}

	private void OnPlay(object sender, RoutedEventArgs e) {
		
		if(mediaElement1.Source == null) {
			throw new InvalidOperationException("cannot be here, recheck workflow");
		}
		
		// Rebuilding clears and reloads the media source before play starts.
		if (_controller.IsMediaObsolete) {
			RebuildMovie();
		}
		
		if (_timelineSlider.Value == _timelineSlider.Maximum) {
			mediaElement1.Stop();
		}

		// The slider's scale is milliseconds, taken from TotalMilliseconds. For example, a value
		// of 2500.7 truncates to 2500 ms.
		int currentPosition = (int)_timelineSlider.Value;
		TimeSpan ts = new TimeSpan(0, 0, 0, 0, currentPosition);
		mediaElement1.Position = ts;
		_timelineSlider.ValueChanged -= OnSliderPositionChanged;
		
		mediaElement1.Play();
		
		_timelineSlider.ValueChanged += OnSliderPositionChanged;
		_timer.Start();
	}


	private void OnChangeSound(object sender, RoutedEventArgs e) {
		// With no valid row selected, the dialog is never shown.
		if(!IsValidSelection()) {
			return;
		}
		
		var musicBrowser = new MusicBrowserWindow(MusicBrowserWindow.Mode.Sound);
		musicBrowser.Owner = MonetFramework.MonetApplication.Me.MainWindow;
		musicBrowser.WindowStartupLocation = WindowStartupLocation.CenterOwner;

		if(musicBrowser.ShowDialog() == true && musicBrowser.SelectedMusic != null) {
			_controller.SetFaceSoundFile(listView1.SelectedIndex, musicBrowser.SelectedMusic);
		}
		// Runs even when the dialog is cancelled, which refreshes button captions from the
		// controller's data.
		UpdateUI();
	}

	private void OnRemoveSound(object sender, RoutedEventArgs e) {
		if (!IsValidSelection()) {
			return;
		}
		_controller.SetFaceSoundFile(listView1.SelectedIndex, null);
		UpdateUI();
	}

	private void OnUploadToYoutube(object sender, RoutedEventArgs e) {

		HideErrorMessages();
		bool error = false;

		// An empty title stops the upload and shows both a message box and the inline error label.
		if (txtTitle.Text.Length < 1) {
			StyleMessageBox.Show(App.StrDict["strPleaseprovideatitle"]);
			lblErrMissingTitle.Visibility = Visibility.Visible;
			error = true;
		}
		
		if(error) return;

		YouTubeCredentialsWindow cred = new YouTubeCredentialsWindow();
		cred.Owner = Window.GetWindow(this);
		cred.ShowDialog();

		// Only an explicit true result from the credentials dialog proceeds.
		if (cred.DialogResult.HasValue) {

			if (cred.DialogResult.Value == true) {

				UpdateUI();

				YouTubeUploadWindow uploadWindow = new YouTubeUploadWindow();
				uploadWindow.Owner = Window.GetWindow(this);
				uploadWindow.Show();
				uploadWindow.Focus();
				
				// Runs after the progress window is shown, so that window stays open while a stale
				// movie is regenerated.
				RebuildMovie();
				EcardData ecardData = _controller.GetEcardData();
				string file = ecardData.AVIFileName;

				string invalidTempFile = App.StrDict["strUnablecreateeCardtoYouTube"];
				string title = App.StrDict["strYouTubeUploadError"];

				// Either an empty name or a missing file closes the progress window and reports
				// the same localized error.
				if(string.IsNullOrEmpty(file)) {
					uploadWindow.Close();
					StyleMessageBox.Show(invalidTempFile, title);
					return;
				}

				if (!File.Exists(file)) {
					uploadWindow.Close();
					StyleMessageBox.Show(invalidTempFile, title);
					return;
				}

				// Queued at Background priority, so the upload starts after this handler returns
				// and higher-priority dispatcher work, such as rendering the progress window, has
				// run.
				Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
					new ThreadStart(
						delegate {
							uploadWindow.DoUploadToYouTube(cred.Username, cred.Password, txtTitle.Text, "", file);
						}
					)
				);


			}//if user clicked ok
		}//if user clicked ok or cancel
	}

	private void OnUploadToFacebook(object sender, RoutedEventArgs e)
	{
		// GetTempFileName creates the file, so the two checks below fail only when that call
		// misbehaves.
		string tempFile = Path.GetTempFileName();
		string invalidTempFile = App.StrDict["strUnablecreateeCardtoFacebook"];
		string title = App.StrDict["strFacebook"];
		if (string.IsNullOrEmpty(tempFile))
		{
			StyleMessageBox.Show(invalidTempFile, title);
			return;
		}
		if (!File.Exists(tempFile))
		{
			StyleMessageBox.Show(invalidTempFile, title);
			return;
		}
		// Uses the application's active view, not the _view this page was loaded with.
		MonetDocument doc = MonetFramework.MonetApplication.Me.ActiveView.Document;
		StringCollection pictures = new StringCollection();
		// The pictures collection starts empty and is passed to the wizard after SaveAsJPEGs has
		// been given it.
		doc.SaveAsJPEGs(tempFile, pictures);
		FacebookWizard.StartWizard(this,pictures,false,false);
	}

	private void OnFaceItemSelectionChanged(object sender, SelectionChangedEventArgs e) {
		bool isValid = IsValidSelection();
		_buttonChangeSound.IsEnabled = isValid;
		_buttonRemoveSound.IsEnabled = isValid;
		UpdateSoundButtonStatus();
		
		if (listView1.SelectedIndex >= 0 && mediaElement1.Source != null) {
		
		
			// Play followed by Pause leaves the player paused, so the position set below can show
			// a frame.
			mediaElement1.Play();
			mediaElement1.Pause();
		
			EcardData ecardData = _controller.GetEcardData();
			
			// Skips the seek while the list's item count differs from the controller's face list,
			// because the index would not match.
			if (ecardData.EcardFaceDataList.Count != listView1.Items.Count) {
				return;
			}
			
			// The face start time is read as milliseconds. For example, 4000 seeks to 4 seconds.
			long faceStartTime = ecardData.EcardFaceDataList[listView1.SelectedIndex].FrameStartTime;
			TimeSpan ts = new TimeSpan(0, 0, 0, 0, (int)faceStartTime);
			mediaElement1.Position = ts;
		}
	}

	/// <summary>
	/// should call before star a new validation stage
	/// </summary>
	private void HideErrorMessages() {
		lblErrMissingTitle.Visibility = Visibility.Collapsed;
	}

	/// <summary>
	/// Update add/remove button status update
	/// </summary>
	private void UpdateSoundButtonStatus() {
		EcardFaceData selectedItem = listView1.SelectedItem as EcardFaceData;
		// With nothing selected, the buttons keep whatever state they had.
		if(selectedItem == null)
			return;

		if (String.IsNullOrEmpty(selectedItem.SoundName)) {					
			_buttonChangeSound.Content = App.StrDict["strAddSound"];
			_buttonRemoveSound.Visibility = Visibility.Collapsed;
		} else {			
			_buttonChangeSound.Content = App.StrDict["strChangeSound"];
			_buttonRemoveSound.Visibility = Visibility.Visible;
		}		
	}


	private bool IsValidSelection() {
		int i = listView1.SelectedIndex;
		// SelectedIndex is -1 when nothing is selected. An index past the last item also counts as
		// invalid.
		bool invliad = (i < 0 || i >= listView1.Items.Count);
		return !invliad;
	}

	
	private void OnAddMusic(object sender, RoutedEventArgs e) {
		var musicBrowser = new MusicBrowserWindow(MusicBrowserWindow.Mode.Music);
		musicBrowser.Owner = MonetFramework.MonetApplication.Me.MainWindow;
		musicBrowser.WindowStartupLocation = WindowStartupLocation.CenterOwner;

		if(musicBrowser.ShowDialog() == true && musicBrowser.SelectedMusic != null) {
			_controller.SetBackgoundSoundFile(musicBrowser.SelectedMusic);
		}
		UpdateUI();
	}
	

	private void OnRemoveMusic(object sender, RoutedEventArgs e) {
		_controller.SetBackgoundSoundFile(null);
		UpdateUI();
	}

	private void OnStop(object sender, RoutedEventArgs e) {
		mediaElement1.Pause();
	}

	private void OnMediaOpened(object sender, RoutedEventArgs e) {
		_timelineSlider.Maximum = mediaElement1.NaturalDuration.TimeSpan.TotalMilliseconds;
	}

	private void OnMediaFailed(object sender, ExceptionRoutedEventArgs e) {
		if (!ConfigReader.IsWMP10Installed())
		    _errorReport.Visibility = Visibility.Visible;
	}

	private void OnSliderPositionChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
		_timer.Stop();
		mediaElement1.Pause();

		int currentPosition = (int)_timelineSlider.Value;
		TimeSpan ts = new TimeSpan(0, 0, 0, 0, currentPosition);
		mediaElement1.Position = ts;
	}

	/**
	* Guess office 2013 version by registry
	**/
	private bool IsOutlook2013_64() {
		// Reads the 32-bit registry view under the Office 15.0 key. A missing key or value gives
		// false.
		using (Microsoft.Win32.RegistryKey key2 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Office\15.0\Outlook")) {
			if(key2 != null) {
				string value1 = key2.GetValue("Bitness") as string;
				if(!string.IsNullOrEmpty(value1)) {
					// Only the exact string "x64" counts, so any other value returns false.
					if(value1 == "x64")
						return true;
				}
			}
		}
		return false;
	}
	
	private void OnSend(object sender, RoutedEventArgs e) {
		// When that registry check is true, sending is refused with a localized message before any
		// movie work.
		if (IsOutlook2013_64()) {
			string outlooke2013e64EmailTipsMsg = App.StrDict["strEmailVersionUnsupported"];
			StyleMessageBox.Show(outlooke2013e64EmailTipsMsg);
			return;
		}

		RebuildMovie();
		EcardData ecardData = _controller.GetEcardData();
		string file = ecardData.AVIFileName;
		string title = App.StrDict["strUnablecreateCardemail"];

		if(string.IsNullOrEmpty(file)) {
			StyleMessageBox.Show(title);
			return;
		}

		if (!File.Exists(file)) {
			StyleMessageBox.Show(title);
			return;
		}

		// Missing MAPI shows the help page but does not stop the attempt to log on below.
		if (!MAPI.IsAvailable()) {
			// Show a alert message with help page navigation description
			ShowHtmpHelp();
		}

		using (MonetEngine.MAPI mapi = new MonetEngine.MAPI()) {
			bool bAlreadyLoggedOn = false;
			// The flag reports whether a session already existed, and it changes how failures are
			// handled below.
			bool bLoggedOn = mapi.LogOn(ref bAlreadyLoggedOn);

			// Show a alert message with help page navigation description
			if (!bLoggedOn && !bAlreadyLoggedOn) {
				ShowHtmpHelp();
				return;
			}

			List<string> recipients = new List<string>();
			List<string> recipientDispNames = new List<string>();

			// The recipient lists are empty, so addressing is left to the mail client's own
			// dialog, if it shows one.
			bool bMessageSent = mapi.Send(App.StrDict["strAnECardforYou"],recipients , recipientDispNames, file);

			bool msg = mapi.LogOff();

			// Show a alert message with help page navigation description
			if (bMessageSent == false && !bAlreadyLoggedOn) {
				ShowHtmpHelp();
				return;
			}
		}
	}

	private void ShowHtmpHelp() {
		try {
			// Opens a relative file name through the shell, so it is resolved against the current
			// working directory. Any failure falls back to a message box.
			System.Diagnostics.Process.Start("MAPI_Help.htm");
		} catch {
			StyleMessageBox.Show(App.StrDict["strTheemailwasnotsent"], App.StrDict["strHallmarkCardStudio"]);
		}
	}


	private void OnSave(object sender, RoutedEventArgs e) {
		RebuildMovie();
			
		SaveFileDialog dlg = new SaveFileDialog();
		dlg.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
		dlg.FileName = txtTitle.Text;
		dlg.Filter = App.StrDict["strAVIFilesFilter"];
		// ShowDialog returns a nullable bool. Value is true only when the user confirms.
		if(dlg.ShowDialog().Value) {
			string saveFilePath = dlg.FileName;
			// Overwrites an existing file at the chosen path.
			File.Copy(_controller.GetEcardData().AVIFileName, saveFilePath, true);
		}
	}

	private void OnRewind(object sender, RoutedEventArgs e) {
		// Stop returns the player to the start, while OnStop only pauses.
		mediaElement1.Stop();
	}

	private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
		Shell.BrowserHCSOnline();
	}

	bool _EmailMode = false;
	public void setEmailPageMode(bool isEmailMode) {
		_EmailMode = isEmailMode;
		
		if (isEmailMode) {
			emailstack.Visibility = Visibility.Visible;

			string last_label = (string)label4.Content;
			// Replaces the first character of each step caption with the step number. For example,
			// "x. Sounds" becomes "1. Sounds". An empty caption would make Substring(1) throw.
			label4.Content = "1" + last_label.Substring(1);

			last_label = (string)lblStepSounds.Content;
			lblStepSounds.Content = "2" + last_label.Substring(1);

			last_label = (string)lblStepTiming.Content;
			lblStepTiming.Content = "3" + last_label.Substring(1);

			last_label = (string)lblLastStep.Content;
			lblLastStep.Content = "4" + last_label.Substring(1);

			PageTitle1.Text = App.StrDict["strECard"];
			PageTitle2.Text = PageTitle1.Text;

		} else {
			// Share mode leaves label4's caption as it is and renumbers the share-specific last
			// step.
			emailstack.Visibility = Visibility.Collapsed;
			sharefields.Visibility = Visibility.Visible;
			sharestack.Visibility = Visibility.Visible;

			string last_label = (string)lblStepSounds.Content;
			lblStepSounds.Content = "2" + last_label.Substring(1);

			last_label = (string)lblStepTiming.Content;
			lblStepTiming.Content = "3" + last_label.Substring(1);

			last_label = (string)lblLastStepShare.Content;
			lblLastStepShare.Content = "4" + last_label.Substring(1);

			PageTitle1.Text = App.StrDict["strShare"];
			PageTitle2.Text = PageTitle1.Text;
		}

		// Selects the first face whichever mode is set, which seeks the player when a movie is
		// loaded.
		listView1.SelectedIndex = 0;
	}

	private void ClearField() {
		this.txtTitle.Text = "";
	}
	private void mediaElement1_MediaEnded(object sender, RoutedEventArgs e)
	{
		// Stops the player when the movie ends.
		this.mediaElement1.Stop();
	}
}


/// <summary>
/// Turns the timing enum into its integer value for binding, such as to a combo's SelectedIndex.
/// </summary>
public class InvertMovieTimingEnumConverter : System.Windows.Data.IValueConverter {

	public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {		

		MonetData.Struct.EcardData.MovieTimingEnum enumValue = (MonetData.Struct.EcardData.MovieTimingEnum)value;
		return (int)enumValue;
	}

	public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
		// Any two-way binding that writes back through this converter would throw, so it only
		// suits one-way bindings.
		throw new NotImplementedException();
	}

}
}//namespace
