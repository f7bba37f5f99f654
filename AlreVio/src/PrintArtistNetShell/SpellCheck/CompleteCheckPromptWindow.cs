/*
 * Shows a styled message box with the localized "spelling check completed" text when the
 * spell-check controller asks for its completion prompt.
 */
using System.Windows;
using AlreVio.Windows;

using MonetEngine.Controller;

namespace PrintArtistNetShell.SpellCheck 
{
    class CompleteCheckPromptWindow : SpellCheckController.ICompleteCheckPromptUI
    {
        #region SpellCheckController.ICompleteCheckPromptUI Members

        public void Prompt()
        {
            StyleMessageBox.Show(AlreVio.App.StrDict["strSpellingCheckCompleted"]);
        }

        #endregion
    }
}
