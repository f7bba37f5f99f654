// Stand-in for MonetEngine.Controller.FaceNavigationController: the pages (faces) of the document,
// which one is being edited, and their thumbnails (blank pictures of the page's shape, since the
// renderer is not here).
using System.Windows.Media;

namespace MonetEngine.Controller
{
    public partial class FaceNavigationController
    {
        private readonly MonetDocument _document;

        internal FaceNavigationController(MonetDocument document)
        {
            _document = document;
        }

        public bool GetPageCount(ref int count)
        {
            count = _document.Pages.Count;
            return true;
        }

        /// <summary>The index of the page being edited.</summary>
        public bool GetCursorPosition(ref int position)
        {
            position = _document.CurrentPage;
            return true;
        }

        public bool GetPageThumbnail(int index, ref string faceName, ref ImageSource thumbnail, int width, int height)
        {
            if (index < 0 || index >= _document.Pages.Count)
                return false;
            faceName = _document.Pages[index];
            thumbnail = _document.PageThumbnail(width, height);
            return true;
        }

        public void DoNavGotoPage(int index)
        {
            if (index < 0 || index >= _document.Pages.Count || index == _document.CurrentPage)
                return;
            _document.CurrentPage = index;
            _document.ClearSelection();
        }

        public bool CanAddCanvas()
        {
            return true;
        }

        public bool CanDeleteCanvas()
        {
            return _document.Pages.Count > 1;
        }
    }
}
