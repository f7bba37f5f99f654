using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Telranix.PrintArtist.InterOp;

namespace AlreVio.Windows
{
    /// <summary>
    /// Picks a sound for a face of an e-card (Mode.Sound) or the background music of the card
    /// (Mode.Music): lists the files of the content tree's Sounds or Music folder, plays the chosen
    /// one, or takes any file through Browse. SelectedMusic is the full path of the chosen file,
    /// null when none was chosen.
    /// </summary>
    public partial class MusicBrowserWindow : Window
    {
        public enum Mode
        {
            Music,
            Sound
        }

        private static readonly string[] SoundExtensions = { ".wav", ".mid", ".midi", ".mp3", ".wma" };

        private readonly MediaPlayer _player = new MediaPlayer();

        public MusicBrowserWindow(Mode mode)
        {
            InitializeComponent();

            string folder;
            if (mode == Mode.Music)
            {
                Title = App.StrDict["strAddMusic"];
                txtPrompt.Text = App.StrDict["strChooseMusic"];
                folder = ConfigReader.GetContentTreeSubFolder("Music");
            }
            else
            {
                Title = App.StrDict["strChangeSound"];
                txtPrompt.Text = App.StrDict["strChooseSound"];
                folder = ConfigReader.GetContentTreeSubFolder("Sounds");
            }

            lstFiles.ItemsSource = new DirectoryInfo(folder).GetFiles()
                .Where(f => SoundExtensions.Contains(f.Extension.ToLowerInvariant()))
                .OrderBy(f => f.Name)
                .ToList();
            UpdateButtons();
        }

        /// <summary>
        /// The full path of the chosen file; null until a file is chosen.
        /// </summary>
        public string SelectedMusic { get; private set; }

        private void UpdateButtons()
        {
            btnOK.IsEnabled = SelectedMusic != null;
            btnPlay.IsEnabled = SelectedMusic != null;
        }

        private void lstFiles_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            FileInfo file = lstFiles.SelectedItem as FileInfo;
            SelectedMusic = file == null ? null : file.FullName;
            _player.Stop();
            UpdateButtons();
        }

        private void lstFiles_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (SelectedMusic != null)
            {
                DialogResult = true;
            }
        }

        private void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            _player.Open(new Uri(SelectedMusic, UriKind.Absolute));
            _player.Play();
        }

        /// <summary>
        /// A file from anywhere on disk closes the window as chosen.
        /// </summary>
        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = App.StrDict["strSoundFiles"] + "|*.wav;*.mid;*.midi;*.mp3;*.wma|" + App.StrDict["strAllFileList"];
            if (dialog.ShowDialog(this) == true)
            {
                SelectedMusic = dialog.FileName;
                DialogResult = true;
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            _player.Close();
        }
    }
}
