/*
 * A button the spell checker can only enable or disable.
 */
namespace MonetData.SpellCheck
{
    public interface ISpellCheckButton
    {
        void SetEnable(bool enabled);
    }
}
