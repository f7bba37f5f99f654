/*
 * Adapts a WPF TextBox to the spell-check edit interface, so the checker can read or replace the
 * whole text and read or set the selection as begin and end offsets.
 */
using System.Linq;
using MonetData.SpellCheck;
using System.Windows.Controls;

namespace PrintArtistNetShell.SpellCheck
{
    class SpellCheckEdit : MonetData.SpellCheck.ISpellCheckEdit
    {
        public SpellCheckEdit(TextBox textBox)
        {
            _textBox = textBox;
        }

        #region ISpellCheckEdit Members

        public string GetText()
        {
            return _textBox.Text;
        }

        public void SetText(string str)
        {
            _textBox.Text = str;
        }

        public void GetSel(ref int begin, ref int end)
        {
            begin = _textBox.SelectionStart;
            // TextBox gives start and length, so end is exclusive: start 4 with length 3 yields
            // begin 4, end 7.
            end = begin + _textBox.SelectionLength;
        }

        public void SetSel(int begin, int end)
        {
            // Turns the offsets back into start and length: begin 4, end 7 selects 3 characters.
            _textBox.Select(begin, end - begin);
        }

        #endregion

        TextBox _textBox;
    }
}
