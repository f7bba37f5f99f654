/*
 * Rich text control allowing plain text, rich text round trips, selection replacement and showing
 * or hiding.
 */
namespace MonetData.SpellCheck
{
    public interface ISpellCheckRichEdit
    {
        void SetText(string str);
        void SetSel(int begin, int end);
        void ReplaceSel(string str);
        string GetRichText();
        void SetRichText(string richTxt);
        void ShowWindow(bool bShow);
    }
}
