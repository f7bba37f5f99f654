/*
 * Asks the user whether spell checking should continue, using a styled Yes/No message box titled
 * with the localized spelling tool name.
 */
using MonetEngine.Controller;
using System.Windows;
using AlreVio.Windows;

namespace PrintArtistNetShell.SpellCheck
{
    class ContinueRunCheckPromptWindow : SpellCheckController.IContinueRunCheckPromptUI
    {
        #region SpellCheckController.IContinueRunCheckPromptUI Members

        public bool Prompt()
        {
            // Only a Yes answer returns true; No or any other result means stop checking.
            return MessageBoxResult.Yes == StyleMessageBox.Show(AlreVio.App.StrDict["strContinueCheck"], 
                                                                AlreVio.App.StrDict["strToolSpelling"],
                                                                MessageBoxButton.YesNo);
        }

        #endregion
    }
}
