using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace PrintArtistNetShell.SpellCheck
{
    /// <summary>
    /// Wraps the rich text box that shows the text being checked, for the spell check engine.
    /// Offsets are character offsets into the plain text of the box.
    /// </summary>
    class SpellCheckRichEdit : MonetData.SpellCheck.ISpellCheckRichEdit
    {
        private RichTextBox _richTextBox;

        public SpellCheckRichEdit(RichTextBox richTextBox)
        {
            _richTextBox = richTextBox;
        }

        #region ISpellCheckRichEdit Members

        public void SetText(string str)
        {
            _richTextBox.Document.Blocks.Clear();
            _richTextBox.Document.Blocks.Add(new Paragraph(new Run(str ?? "")));
        }

        public void SetSel(int begin, int end)
        {
            TextPointer start = PointerAt(begin);
            TextPointer stop = PointerAt(end);
            _richTextBox.Selection.Select(start, stop);
        }

        public void ReplaceSel(string str)
        {
            _richTextBox.Selection.Text = str ?? "";
        }

        /// <summary>
        /// The whole document as RTF.
        /// </summary>
        public string GetRichText()
        {
            TextRange range = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
            using (MemoryStream stream = new MemoryStream())
            {
                range.Save(stream, DataFormats.Rtf);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public void SetRichText(string richTxt)
        {
            TextRange range = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(richTxt ?? "")))
            {
                range.Load(stream, DataFormats.Rtf);
            }
        }

        public void ShowWindow(bool bShow)
        {
            _richTextBox.Visibility = bShow ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion

        /// <summary>
        /// The position after the given number of text characters (the end when past it).
        /// </summary>
        private TextPointer PointerAt(int offset)
        {
            TextPointer pointer = _richTextBox.Document.ContentStart;
            int remaining = offset;
            while (pointer != null)
            {
                if (pointer.GetPointerContext(LogicalDirection.Forward) == TextPointerContext.Text)
                {
                    int length = pointer.GetTextRunLength(LogicalDirection.Forward);
                    if (remaining <= length)
                    {
                        return pointer.GetPositionAtOffset(remaining);
                    }
                    remaining -= length;
                }
                pointer = pointer.GetNextContextPosition(LogicalDirection.Forward);
            }
            return _richTextBox.Document.ContentEnd;
        }
    }
}
