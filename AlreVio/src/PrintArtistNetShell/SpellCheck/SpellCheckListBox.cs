using System.Windows.Controls;

namespace PrintArtistNetShell.SpellCheck
{
    /// <summary>
    /// Wraps the list of suggested spellings for the spell check engine.
    /// </summary>
    class SpellCheckListBox : MonetData.SpellCheck.ISpellCheckListBox
    {
        private ListBox _listBox;

        public SpellCheckListBox(ListBox listBox)
        {
            _listBox = listBox;
        }

        #region ISpellCheckListBox Members

        /// <summary>
        /// The selected suggestion, or an empty string when none is selected.
        /// </summary>
        public string GetSelectionText()
        {
            return _listBox.SelectedItem as string ?? "";
        }

        public void ResetContent()
        {
            _listBox.Items.Clear();
        }

        public void AddString(string str)
        {
            _listBox.Items.Add(str);
        }

        /// <summary>
        /// -1 clears the selection.
        /// </summary>
        public void SetCurSel(int sel)
        {
            _listBox.SelectedIndex = sel;
        }

        #endregion
    }
}
