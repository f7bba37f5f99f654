/*
 * A string list that can be cleared, filled, selected, and read.
 */
namespace MonetData.SpellCheck
{
    public interface ISpellCheckListBox
    {
        string GetSelectionText();
        void ResetContent();
        void AddString(string str);
        void SetCurSel(int sel);
    }
}
