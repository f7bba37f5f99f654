// Stand-in for MonetEngine.Controller.TextController: the text, font and layout settings of the
// selected title texts.
using System;
using System.Collections.Generic;
using System.Linq;
using MonetData.Enum;
using MonetData.ObjectProperty.ElementProperty;

namespace MonetEngine.Controller
{
    public partial class TextController
    {
        private readonly MonetDocument _document;

        internal TextController(MonetDocument document)
        {
            _document = document;
        }

        private List<TitleText> SelectedTitles
        {
            get { return _document.Selection.Select(o => o.Property as TitleText).Where(t => t != null).ToList(); }
        }

        public bool CanSetTextProperty() { return SelectedTitles.Count > 0; }
        public bool CanSetTitleTextProperty() { return SelectedTitles.Count > 0; }
        public bool CanSetWordWrap() { return SelectedTitles.Count > 0; }
        public bool CanSetFontWidth() { return SelectedTitles.Count > 0; }

        // A text fitted to its frame takes its size from the frame.
        public bool CanSetFontSize()
        {
            return SelectedTitles.Any(t => !t.IsFitLetterToFrame);
        }

        public void DoSetText(string text) { Set(t => t.Text = text); }
        public void DoSetFontName(string fontName) { Set(t => t.FontName = fontName); }
        public void DoSetPointSize(int pointSize) { Set(t => { t.FontSize = (short)pointSize; t.IsFitLetterToFrame = false; }); }
        public void DoSetFontWidth(int percent) { Set(t => t.FontWidthPercentage = percent); }
        public void DoSetBold(bool bold) { Set(t => t.FontBold = bold); }
        public void DoSetItalic(bool italic) { Set(t => t.FontItalic = italic); }
        public void DoSetUnderline(bool underline) { Set(t => t.FontUnderline = underline); }
        public void DoSetWordWrap(bool wordWrap) { Set(t => t.WordWrap = wordWrap); }
        public void DoSetFitLetterToFrame(bool fit) { Set(t => t.IsFitLetterToFrame = fit); }
        public void DoSetStaggered(bool staggered) { Set(t => t.Staggered = staggered); }
        public void DoSetTilted(bool tilted) { Set(t => t.Tilted = tilted); }
        public void DoSetWacky(bool wacky) { Set(t => t.Wacky = wacky); }
        public void DoSetVerticalOrientation(bool vertical) { Set(t => t.Vertical = vertical); }
        public void DoSetHorizontalAlignment(HorzAlignment alignment) { Set(t => t.HorzAlign = alignment); }
        public void DoSetVerticalAlignment(VertAlignment alignment) { Set(t => t.VertAlign = alignment); }
        public void DoSetExtraLetterSpacing(int spacing) { Set(t => t.CharSpacing = (short)spacing); }
        public void DoSetExtraLineSpacing(int spacing) { Set(t => t.LineSpacing = (short)spacing); }

        private void Set(Action<TitleText> change)
        {
            List<TitleText> titles = SelectedTitles;
            if (titles.Count == 0)
                return;
            _document.RecordUndo();
            foreach (TitleText title in titles)
                change(title);
        }
    }
}
