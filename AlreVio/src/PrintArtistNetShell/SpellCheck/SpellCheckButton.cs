using System.Windows.Controls;

namespace PrintArtistNetShell.SpellCheck
{
    /// <summary>
    /// Wraps a button of the spell check dialog that the engine enables or disables.
    /// </summary>
    class SpellCheckButton : MonetData.SpellCheck.ISpellCheckButton
    {
        private Button _button;

        public SpellCheckButton(Button button)
        {
            _button = button;
        }

        #region ISpellCheckButton Members

        public void SetEnable(bool enabled)
        {
            _button.IsEnabled = enabled;
        }

        #endregion
    }
}
