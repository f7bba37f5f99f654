/*
 * The spell check window as its logic sees it: controls come through narrow interfaces, clicks
 * come through settable EventHandler properties, and ShowUI and EndUI are the entry and exit
 * calls.
 */
using System;

namespace MonetData.SpellCheck
{
    public interface ISpellCheckUI
    {
        ISpellCheckRichEdit RichTextProxy { get; }
        ISpellCheckEdit TextContent { get; }
        ISpellCheckListBox AlternativesList { get; }
        ISpellCheckEdit TextNotFound { get; }
        ISpellCheckEdit TextReplace { get; }
        ISpellCheckButton AddToDictionaryButton { get; }
        ISpellCheckCheckBox IgnoreNumbersCheckBox { get; }

        /// <summary>
        /// These are properties, not events, so assigning a handler replaces the previous one
        /// instead of adding to it.
        /// </summary>
        EventHandler ClickAddToDictionaryHandler { get; set; }
        EventHandler ClickIgnoreHandler { get; set; }
        EventHandler ClickIgnoreAllHandler { get; set; }
        EventHandler ClickReplaceHandler { get; set; }
        EventHandler ClickReplaceAllHandler { get; set; }
        EventHandler ClickIgnoreNumbersHandler { get; set; }
        EventHandler SelectAlternativeHandler { get; set; }
        EventHandler DoubleClickAlternativesListHandler { get; set; }

        void ShowUI();
        void EndUI();
        bool IsUserBreak { get; set; }
    }
}
