/*
 * Drives a spell check of document text through an SSCE session. DoRunChecker hides the rich-text
 * view, applies the ignore-numbers option, resets iteration and runs the checker, then shows the
 * UI if the break flag is still set and releases the block, lexicons and session. The button
 * handlers skip one word, ignore it through the temporary lexicon, or add it to the user lexicon,
 * and each then resumes RunChecker. An id of -1 marks a lexicon or block that is not open.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using MonetData.SpellCheck;
internal partial class dlg_SpellCheckBase : IDisposable
{
	private unsafe doc_CommandController* m_rController;

	private unsafe prs_PersistentObjectIterator* m_rTextIterator;

	private unsafe tbl_Table* m_pTable;

	private uint m_iTableIndex;

	private uint m_iTableTextIndex;

	private int m_LexFileCount;

	private unsafe short* m_LexID;

	private short m_sessionid;

	private short m_templexid;

	private short m_userlexid;

	private short m_blockid;

	private unsafe char* m_block;

	private unsafe typ_String* m_textblock;

	private ISpellCheckRichEdit m_rRichTextProxy;

	private ISpellCheckCheckBox m_rIgnoreNumbersButton;

	private ISpellCheckButton m_rAddToDictionaryButton;

	private ISpellCheckEdit m_rEditContext;

	private ISpellCheckEdit m_rEditNotFound;

	private ISpellCheckEdit m_rEditReplace;

	private ISpellCheckListBox m_rAlternativesList;

	private ISpellCheckUI m_rUI;

	private void DisposeNative()
	{
	}

	public void DoRunChecker()
	{
		// The flag is set before the run and read after it; the UI appears only if it is still
		// true by then.
		m_rUI.IsUserBreak = true;
		m_rRichTextProxy.ShowWindow(bShow: false);
		// A negative user lexicon id means no user lexicon is open, so adding words is disabled.
		if (m_userlexid < 0)
		{
			m_rAddToDictionaryButton.SetEnable(enabled: false);
		}
		bool check = Module1.GetIgnoreNumbersOption(true);
		m_rIgnoreNumbersButton.SetCheck(check);
		// Calling the handler directly pushes the restored checkbox state into the session before
		// any checking starts.
		DoClickIgnoreNumbers(null, null);
		ResetIterator();
		RunChecker();
		if (m_rUI.IsUserBreak)
		{
			m_rUI.ShowUI();
		}
		CleanupResources();
	}

	protected void DoClickAddToDictionary(object sender, EventArgs e)
	{
		IgnoreWord(m_userlexid);
		RunChecker();
	}

	protected void DoClickIgnore(object sender, EventArgs e)
	{
		Module1.SSCE_NextBlockWord(m_sessionid, m_blockid);
		RunChecker();
	}

	protected void DoClickIgnoreAll(object sender, EventArgs e)
	{
		IgnoreWord(m_templexid);
		RunChecker();
	}

	protected void DoClickIgnoreNumbers(object sender, EventArgs e)
	{
		bool check = m_rIgnoreNumbersButton.GetCheck();
		// Both options are set on every call, and the chosen state is also stored through
		// SetIgnoreNumbersOption so that the next run restores it.
		Module1.SSCE_SetOption(m_sessionid, 4u, check ? ((uint)1) : 0u);
		Module1.SSCE_SetOption(m_sessionid, 131072u, 1u);
		Module1.SetIgnoreNumbersOption(check);
	}

	protected void DoSelectAlternative(object sender, EventArgs e)
	{
		string value = null;
		value = m_rAlternativesList.GetSelectionText();
		m_rEditReplace.SetText(value);
	}

	protected void DoDoubleClickAlternativesList(object sender, EventArgs e)
	{
		DoClickReplace(null, null);
	}

	private unsafe void CloseLexicons(short nSession)
	{
		Module1.SSCE_CloseLex(nSession, m_templexid);
		m_templexid = -1;
		// Only non-negative ids in the array are closed. The array is then freed and the count
		// reset, so a second call finds null and skips the loop.
		if (m_LexID != null)
		{
			for (int i = 0; i < m_LexFileCount; i++)
			{
				if (m_LexID[i] >= 0)
				{
					Module1.SSCE_CloseLex(nSession, m_LexID[i]);
				}
			}
			Module1.DeleteArray((void*)m_LexID);
			m_LexID = null;
			m_LexFileCount = 0;
		}
	}

	private unsafe void CloseBlock()
	{
		if (m_blockid >= 0)
		{
			Module1.SSCE_CloseBlock(m_sessionid, m_blockid);
			m_blockid = -1;
		}
		Module1.DeleteArray((void*)m_block);
		m_block = null;
	}

	private unsafe void ReplaceWord(AtlSlot* rNotFound, AtlSlot* rReplacement)
	{
		char* ptr = Module1.ToWideCharPointer((AtlSimpleString*)rNotFound);
		char* replacement = Module1.ToWideCharPointer((AtlSimpleString*)rReplacement);
		ReplaceWord(ptr, replacement);
	}

	private unsafe void CleanupResources()
	{
		// Order is block, then lexicons, then the session they were opened in, then the text
		// buffer.
		CloseBlock();
		CloseLexicons(m_sessionid);
		Module1.SSCE_CloseSession(m_sessionid);
		typ_String* textblock = m_textblock;
		if (textblock != null)
		{
			Module1.FreeString(textblock, 1u);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	private unsafe bool IsCheckingTable()
	{
		return m_pTable != null;
	}

	protected void OnOK()
	{
		// CommitCorrections runs before CloseBlock, so the block is still open while it works.
		CommitCorrections();
		CloseBlock();
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DisposeNative();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
