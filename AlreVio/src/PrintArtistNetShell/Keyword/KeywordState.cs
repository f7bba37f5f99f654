/*
 * Pairs a keyword with an Enabled, Disabled or None state, while KeywordsStateStore keeps one
 * shared state per keyword. Synchronize treats None as a request to read: the caller's object
 * takes the stored state. Any other state is written into the store. An unknown keyword is added,
 * with None turned into Disabled first, so the store never holds None.
 */
using System;
using System.Collections.Generic;

namespace PrintArtistNetShell.Keyword
{
    public class KeywordState
    {
        public class KeywordsStateStore
        {
            public void Synchronize(KeywordState kwState)
            {
                if (kwState == null || string.IsNullOrEmpty(kwState.Keyword))
                    return;

                if (m_keywords.ContainsKey(kwState.Keyword))
                {
                    if (kwState.State == UsageState.None)
                        kwState.State = m_keywords[kwState.Keyword].State;
                    else
                        m_keywords[kwState.Keyword].State = kwState.State;
                }
                else
                {
                    if (kwState.State == UsageState.None)
                        kwState.State = UsageState.Disabled;

                    // The store keeps its own copy, so later changes to the caller's object do not
                    // reach it until the next Synchronize.
                    KeywordState newKwState = new KeywordState();
                    newKwState.Keyword = kwState.Keyword;
                    newKwState.State = kwState.State;
                    m_keywords[newKwState.Keyword] = newKwState;
                }
            }


            public void Synchronize(List<KeywordState> kwStateList)
            {
                if (kwStateList != null)
                {
                    foreach (KeywordState temp in kwStateList)
                    {
                        if (temp != null)
                            Synchronize(temp);
                    }
                }
            }

            /// <summary>
            /// 不再管理某个keyword了
            /// </summary>
            /// <param name="keyword"></param>
            public void Unmanage(string keyword)
            {
                if (!string.IsNullOrEmpty(keyword) && m_keywords.ContainsKey(keyword))
                {
                    m_keywords.Remove(keyword);
                }
            }

            private void Clear()
            {
                m_keywords.Clear();
            }

            /// <summary>
            /// OrdinalIgnoreCase makes "Kids" and "kids" one entry, so Synchronize for either reads
            /// or updates the same state.
            /// </summary>
            private Dictionary<string, KeywordState> m_keywords = new Dictionary<string, KeywordState>(StringComparer.OrdinalIgnoreCase);
        };
        public enum UsageState
        {
            None = 0, Enabled = 1, Disabled = 2
        }

        public UsageState State
        {
            get; set;
        }

        public string Keyword
        {
            get; set;
        }
    }
}
