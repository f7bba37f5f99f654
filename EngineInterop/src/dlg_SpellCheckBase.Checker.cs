using System;

// The other half of dlg_SpellCheckBase: the checking run over the spell engine's (SSCE_*) text block, one text
// object of the document at a time.
internal partial class dlg_SpellCheckBase
{
    // Result bits of SSCE_CheckBlock and the lexicon action that skips a word, as the spell engine defines them.
    private const short SSCE_MISSPELLED_WORD_RSLT = 0x1;
    private const short SSCE_END_OF_BLOCK_RSLT = 0x40;
    private const short SSCE_IGNORE_ACTION = (short)'i';
    private const short WordSize = 128;
    private const int SuggestionsSize = 2048;

    private unsafe void ResetIterator()
    {
        CloseBlock();
        m_pTable = null;
        m_iTableIndex = 0;
        m_iTableTextIndex = 0;
        Module1.ResetTextIterator(m_rTextIterator);
    }

    /// <summary>
    /// Checks from the current word on. At a word the engine does not know, the word and its suggestions go
    /// to the dialog and the run stops with IsUserBreak still set. Each finished block is written back to
    /// its text object; when no text is left, IsUserBreak is cleared.
    /// </summary>
    private unsafe void RunChecker()
    {
        char* word = stackalloc char[WordSize];
        char* other = stackalloc char[WordSize];
        while (m_blockid >= 0 || OpenNextBlock())
        {
            short result = Module1.SSCE_CheckBlock(m_sessionid, m_blockid, word, WordSize, other, WordSize);
            if (result < 0 || (result & SSCE_END_OF_BLOCK_RSLT) != 0)
            {
                CommitCorrections();
                CloseBlock();
                continue;
            }
            if ((result & SSCE_MISSPELLED_WORD_RSLT) != 0)
            {
                ShowNotFound(word);
                return;
            }
            Module1.SSCE_NextBlockWord(m_sessionid, m_blockid);
        }
        m_rUI.IsUserBreak = false;
    }

    /// <summary>
    /// Opens the next text object of the document as the engine's block (the engine keeps its own copy).
    /// False when no text is left.
    /// </summary>
    private unsafe bool OpenNextBlock()
    {
        typ_String* text = Module1.NextSpellCheckText(m_rController, m_rTextIterator);
        if (text == null)
        {
            return false;
        }
        if (m_textblock != null)
        {
            Module1.FreeString(m_textblock, 1u);
        }
        m_textblock = text;
        string value = new string(Module1.GetStringBuffer(text));
        fixed (char* block = value)
        {
            m_blockid = Module1.SSCE_OpenBlock(m_sessionid, block, value.Length, value.Length * 2 + 1, 1);
        }
        m_rEditContext.SetText(value);
        return m_blockid >= 0;
    }

    private unsafe void ShowNotFound(char* word)
    {
        m_rEditNotFound.SetText(new string(word));
        m_rAlternativesList.ResetContent();
        char* suggestions = stackalloc char[SuggestionsSize];
        short* scores = stackalloc short[16];
        string first = new string(word);
        if (Module1.SSCE_Suggest(m_sessionid, word, 1, suggestions, SuggestionsSize, scores, 16) > 0)
        {
            // The suggestions follow one another, each ending in a null; an empty one ends the list.
            for (char* s = suggestions; *s != '\0'; s += new string(s).Length + 1)
            {
                m_rAlternativesList.AddString(new string(s));
            }
            first = new string(suggestions);
            m_rAlternativesList.SetCurSel(0);
        }
        m_rEditReplace.SetText(first);
    }

    private unsafe void IgnoreWord(short lexId)
    {
        char* word = stackalloc char[WordSize];
        Module1.SSCE_GetBlockWord(m_sessionid, m_blockid, word, WordSize);
        Module1.SSCE_AddToLex(m_sessionid, lexId, word, SSCE_IGNORE_ACTION, null);
    }

    private unsafe void ReplaceWord(char* pNotFound, char* pReplacement)
    {
        Module1.SSCE_ReplaceBlockWord(m_sessionid, m_blockid, pReplacement);
    }

    protected unsafe void DoClickReplace(object sender, EventArgs e)
    {
        fixed (char* notFound = m_rEditNotFound.GetText())
        fixed (char* replacement = m_rEditReplace.GetText())
        {
            ReplaceWord(notFound, replacement);
        }
        RunChecker();
    }

    /// <summary>
    /// Writes the engine's block, with the replacements made so far, back to the current text object.
    /// </summary>
    private unsafe void CommitCorrections()
    {
        if (m_blockid < 0)
        {
            return;
        }
        int length, size, cursor, words;
        Module1.SSCE_GetBlockInfo(m_sessionid, m_blockid, &length, &size, &cursor, &words);
        char[] buffer = new char[length + 1];
        fixed (char* block = buffer)
        {
            Module1.SSCE_GetBlock(m_sessionid, m_blockid, block, length + 1);
            Module1.SetSpellCheckText(m_rController, m_rTextIterator, block);
        }
    }
}
