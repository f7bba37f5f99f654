// Stand-in for MonetEngine.Controller.EcardController: the e-card made from the document, one face
// per page, each with its sound, a background music, a playing speed, and the movie of it. The
// movie the stand-in writes is a placeholder AVI file (the native renderer that draws the frames
// is not here).
using System;
using System.Drawing;
using System.IO;
using System.Text;
using MonetData.Struct;

namespace MonetEngine.Controller
{
    public partial class EcardController
    {
        private readonly MonetDocument _document;
        private EcardData _data = new EcardData();
        private bool _movieUpToDate;

        internal EcardController(MonetDocument document)
        {
            _document = document;
        }

        /// <summary>True when the faces, sounds or timing changed since the movie was last made.</summary>
        public bool IsMediaObsolete
        {
            get { return !_movieUpToDate; }
        }

        /// <summary>Starts an e-card of the document's pages (the product logo the movie ends with is not drawn here).</summary>
        public void Initialize(Bitmap productLogo)
        {
            _data = new EcardData();
            _data.MovieTiming = EcardData.MovieTimingEnum.Normal;
            foreach (string page in _document.Pages)
                _data.EcardFaceDataList.Add(new EcardFaceData { FaceName = page });
            UpdateFaceTimes();
            _movieUpToDate = false;
        }

        public void Uninitialize()
        {
            if (!string.IsNullOrEmpty(_data.AVIFileName) && File.Exists(_data.AVIFileName))
                File.Delete(_data.AVIFileName);
            _data = new EcardData();
            _movieUpToDate = false;
        }

        /// <summary>
        /// A copy of the card as it stands, as the engine hands it out: the page rebinds its list
        /// and labels to each new copy, so a copy shows the sounds and music set since.
        /// </summary>
        public EcardData GetEcardData()
        {
            EcardData copy = new EcardData();
            copy.EcardBackgoundMusicName = _data.EcardBackgoundMusicName;
            copy.MovieTiming = _data.MovieTiming;
            copy.AVIFileName = _data.AVIFileName;
            foreach (EcardFaceData face in _data.EcardFaceDataList)
                copy.EcardFaceDataList.Add(new EcardFaceData { FaceName = face.FaceName, SoundName = face.SoundName, Seconds = face.Seconds, FrameStartTime = face.FrameStartTime });
            return copy;
        }

        /// <summary>Sets the sound of a face; null takes it off.</summary>
        public void SetFaceSoundFile(int faceIndex, string soundFile)
        {
            if (faceIndex < 0 || faceIndex >= _data.EcardFaceDataList.Count)
                return;
            _data.EcardFaceDataList[faceIndex].SoundName = soundFile;
            _movieUpToDate = false;
        }

        /// <summary>Sets the music behind the whole card; null takes it off.</summary>
        public void SetBackgoundSoundFile(string soundFile)
        {
            _data.EcardBackgoundMusicName = soundFile;
            _movieUpToDate = false;
        }

        public void SetMovieTiming(EcardData.MovieTimingEnum timing)
        {
            _data.MovieTiming = timing;
            UpdateFaceTimes();
            _movieUpToDate = false;
        }

        /// <summary>Writes the movie again to the card's AVI file.</summary>
        public void UpdateMovie()
        {
            if (string.IsNullOrEmpty(_data.AVIFileName))
                _data.AVIFileName = Path.Combine(Path.GetTempPath(), "MonetEngine_" + Guid.NewGuid().ToString("N") + ".avi");
            WritePlaceholderAvi(_data.AVIFileName);
            _movieUpToDate = true;
        }

        // Slow, normal and fast show each face for 4, 3 and 2 seconds.
        private void UpdateFaceTimes()
        {
            int seconds = 4 - (int)_data.MovieTiming;
            long start = 0;
            foreach (EcardFaceData face in _data.EcardFaceDataList)
            {
                face.Seconds = seconds.ToString();
                face.FrameStartTime = start;
                start += seconds * 1000;
            }
        }

        // A RIFF AVI file holding only its header list and an empty movie list.
        private static void WritePlaceholderAvi(string fileName)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(fileName), Encoding.ASCII))
            {
                writer.Write(Encoding.ASCII.GetBytes("RIFF"));
                writer.Write(4 + 12 + 12);
                writer.Write(Encoding.ASCII.GetBytes("AVI "));
                writer.Write(Encoding.ASCII.GetBytes("LIST"));
                writer.Write(4);
                writer.Write(Encoding.ASCII.GetBytes("hdrl"));
                writer.Write(Encoding.ASCII.GetBytes("LIST"));
                writer.Write(4);
                writer.Write(Encoding.ASCII.GetBytes("movi"));
            }
        }
    }
}
