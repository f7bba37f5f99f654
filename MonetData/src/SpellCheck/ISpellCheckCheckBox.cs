/*
 * A check box the spell checker can set and read.
 */
namespace MonetData.SpellCheck
{
    public interface ISpellCheckCheckBox
    {
        void SetCheck(bool bCheck);
        bool GetCheck();
    }
}
