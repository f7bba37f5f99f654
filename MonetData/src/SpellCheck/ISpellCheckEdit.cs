/*
 * Text field exposing its text and selection range for reading and writing.
 */
namespace MonetData.SpellCheck
{
    public interface ISpellCheckEdit
    {
        string GetText();
        void SetText(string str);
        void GetSel(ref int begin, ref int end);
        void SetSel(int begin, int end);
    }
}
