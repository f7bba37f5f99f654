// Stand-in for MonetEngine.Controller.PhotoFrameController: the photo in the selected photo frame
// (which file, and how it is turned, sized and moved in the frame) and the frame itself. A photo
// comes from a file or the clipboard; there is no scanner here.
using System;
using System.IO;
using MonetData.ObjectProperty.ElementProperty;
using MonetData.Struct;

namespace MonetEngine.Controller
{
    public partial class PhotoFrameController
    {
        private const double ScaleStep = 1.1;
        private const double Nudge = 0.05;     // part of the frame's width
        private const int TurnAngle = 90;

        private readonly MonetDocument _document;
        private bool _editing;

        internal PhotoFrameController(MonetDocument document)
        {
            _document = document;
        }

        private EngineObject SelectedFrame
        {
            get
            {
                return _document.Selection.Count == 1 && _document.Selection[0].Property is PhotoFrame
                    ? _document.Selection[0] : null;
            }
        }

        /// <summary>The photo can be placed when one photo frame holding a photo is selected.</summary>
        public bool CanSetComposition()
        {
            EngineObject frame = SelectedFrame;
            return frame != null && ((PhotoFrame)frame.Property).HolderState == PhotoFrame.State.HasPlaceHolder;
        }

        /// <summary>Starts a round of changes to the photo; they are undone together.</summary>
        public void StartPhotoFrameEditing()
        {
            if (_editing || !CanSetComposition())
                return;
            _editing = true;
            _document.RecordUndo();
            _document.SelectionChanged += EndEditing;
        }

        private void EndEditing(object sender, EventArgs e)
        {
            _editing = false;
            _document.SelectionChanged -= EndEditing;
        }

        public void DoEditPhotoFrameRotateCW() { Edit(f => f.PhotoAngle = ShapeEffectController.NormalAngle(f.PhotoAngle + TurnAngle)); }
        public void DoEditPhotoFrameRotateCCW() { Edit(f => f.PhotoAngle = ShapeEffectController.NormalAngle(f.PhotoAngle - TurnAngle)); }
        public void DoEditPhotoFrameIncreaseSize() { Edit(f => f.PhotoScale *= ScaleStep); }
        public void DoEditPhotoFrameDecreaseSize() { Edit(f => f.PhotoScale /= ScaleStep); }
        public void DoEditPhotoFrameNudgeLeft() { Edit(f => f.PhotoOffset.X -= Nudge); }
        public void DoEditPhotoFrameNudgeRight() { Edit(f => f.PhotoOffset.X += Nudge); }

        private void Edit(Action<EngineObject> change)
        {
            if (!CanSetComposition())
                return;
            if (!_editing)
                _document.RecordUndo();
            change(SelectedFrame);
        }

        /// <summary>Copies the frame's photo to fileName.</summary>
        public bool SavePhoto(string fileName)
        {
            if (!CanSetComposition())
                return false;
            string photo = ((PhotoFrame)SelectedFrame.Property).PlaceHolderPath;
            try
            {
                File.Copy(photo, fileName, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Puts the picture in the file into the selected frame as its photo.</summary>
        public void DoEditPhotoToPhotoFrameFromFile(string fileName)
        {
            EngineObject frame = SelectedFrame;
            if (frame == null || !File.Exists(fileName))
                return;
            if (!_editing)
                _document.RecordUndo();
            PlacePhoto(frame, PageImages.CopyToTemp(fileName));
        }

        /// <summary>Puts the picture on the Windows clipboard into the selected frame as its photo.</summary>
        public void DoAddPhotoFromClipboard()
        {
            if (SelectedFrame == null || !System.Windows.Clipboard.ContainsImage())
                return;
            DoEditPhotoToPhotoFrameFromFile(PageImages.WriteTempPng(System.Windows.Clipboard.GetImage()));
        }

        // No scanner can be reached here, so the frame keeps its photo.
        public void DoAddPhotoFromTwain()
        {
        }

        /// <summary>Changes the selected frame for another from the content library, keeping its photo.</summary>
        public void ReplacePhotoFrameWithPhotoFrame(AEXLAXLocation location)
        {
            EngineObject frame = SelectedFrame;
            if (frame == null || location == null)
                return;
            _document.RecordUndo();
            ((PhotoFrame)frame.Property).FramePathLink = InsertController.LibraryPath(location);
        }

        // A new photo sits in the middle of the frame at its natural size.
        internal static void PlacePhoto(EngineObject frame, string fileName)
        {
            PhotoFrame photoFrame = (PhotoFrame)frame.Property;
            photoFrame.PlaceHolderPath = fileName;
            photoFrame.HolderState = PhotoFrame.State.HasPlaceHolder;
            frame.PhotoScale = 1.0;
            frame.PhotoOffset = new System.Windows.Vector();
            frame.PhotoAngle = 0;
        }
    }
}
