/*
 * Turns free search text into keyword IDs from the database's KeywordTable and passes them to a
 * category's GetSearchResult. DatabasePath has to be set through SetDatabasePath before any
 * lookup, since every query builds its connection from it. Text goes through
 * SearchStringParser.SplitItemsBySearchText, then through QueryKeywordIDNames as whole-word
 * matches, and the matching IDs are handed on. The public QueryKeywordIDNames and QueryKeywordIDs
 * overloads expose the same lookup for a single term, with optional prefix matching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ContentManagement.Interface;
using ContentManagement.DataModel;
using System.Collections;
using System.Data.SqlServerCe;

namespace ContentManagement.Client
{
    public class SearchEngine
    {
        public string DatabasePath { get; protected set; }

        public void SetDatabasePath(string dbPath)
        {
            DatabasePath = dbPath;
        }

        public System.Collections.Generic.IList<IContent> DoSearch(IUICategory basedOnCategory, string searchString)
        {
            System.Collections.Generic.List<int> keyids = QueryKeywordIDsFromSearchString(searchString);

            // A null keyids list, which comes from blank text, is passed to the category as is.
            return basedOnCategory.GetSearchResult(keyids);
        }

        public System.Collections.Generic.IList<IContent> DoSearch(IUICategory basedOnCategory, System.Collections.Generic.List<int> keyids)
        {
            return basedOnCategory.GetSearchResult(keyids);
        }

        /// <summary>
        /// Does the same lookup as the two-argument text overload and also passes a second ID list,
        /// keyidsTone, unchanged.
        /// </summary>
        public System.Collections.Generic.IList<IContent> DoSearch(IUICategory basedOnCategory, string searchString, System.Collections.Generic.List<int> keyidsTone)
        {
            System.Collections.Generic.List<int> keyids = QueryKeywordIDsFromSearchString(searchString);

            return basedOnCategory.GetSearchResult(keyids, keyidsTone);
        }

        private IList<IContent> DoSearch(IUICategory basedOnCategory, System.Collections.Generic.List<int> keyids, System.Collections.Generic.List<int> keyidsTone)
        {
            return basedOnCategory.GetSearchResult(keyids, keyidsTone);
        }
        private System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> QueryKeywordIDNames(System.Collections.Generic.List<string> listItems, bool bMatchWholeWord)
        {
            if (listItems == null || listItems.Count < 1) return null;

            string sMatch = "";
            System.Collections.Generic.List<string> matchValues = new System.Collections.Generic.List<string>();
            foreach (string sitem in listItems)
            {
                string s = sitem.Trim(new char[] { '\'' });
                if (!s.Contains('%') && !s.Contains('\''))
                {
                    if (!string.IsNullOrEmpty(sMatch)) sMatch += " OR ";

                    if (bMatchWholeWord) sMatch += string.Format("(UPPER(VALUE) = @p{0})", matchValues.Count);
                    else sMatch += string.Format("(UPPER(VALUE) LIKE @p{0})", matchValues.Count);

                    matchValues.Add(bMatchWholeWord ? s.ToUpper() : s.ToUpper() + "%");
                }
            }

            // Null here means no usable term. A database failure instead returns the rows read so
            // far, which may be an empty list.
            if (string.IsNullOrEmpty(sMatch)) return null;

            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> keyidnames = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
            string dbPath = this.DatabasePath;
            using (SqlCeConnection connection = new SqlCeConnection(string.Format("Data Source=\"{0}\";Persist Security Info=False;", dbPath)))
            {
                try
                {
                    connection.Open();

                    string sqlQueryKeyword = string.Format("SELECT ID, VALUE FROM KeywordTable WHERE {0}", sMatch);
                    SqlCeCommand commandQuery = new SqlCeCommand(sqlQueryKeyword, connection);
                    for (int i = 0; i < matchValues.Count; i++)
                    {
                        commandQuery.Parameters.AddWithValue("@p" + i, matchValues[i]);
                    }
                    SqlCeDataReader reader = commandQuery.ExecuteReader();
                    while (reader.Read())
                    {
                        keyidnames.Add(new System.Collections.Generic.KeyValuePair<int, string>((int)reader[0], (string)reader[1]));

                    }

                    connection.Close();
                }
                catch
                {
                }
            }

            return keyidnames;
        }       
        /// <summary>
        /// A null or empty term yields an empty list, which the list overload turns into null.
        /// </summary>
        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> QueryKeywordIDNames(string sItem, bool bMatchWholeWord)
        {
            System.Collections.Generic.List<string> listItems = new System.Collections.Generic.List<string>();
            if (!string.IsNullOrEmpty(sItem))
            {
                listItems.Add(sItem);
            }

            return QueryKeywordIDNames(listItems, bMatchWholeWord);
        }

        /// <summary>
        /// Null when the term was unusable; an empty list when it was usable but nothing matched or
        /// the lookup failed.
        /// </summary>
        public System.Collections.Generic.List<int> QueryKeywordIDs(string sKeyword, bool bMatchWholeWord)
        {
            System.Collections.Generic.List<int> keyids = null;
            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> keys = QueryKeywordIDNames(sKeyword, bMatchWholeWord);
            if (keys != null) keyids = new System.Collections.Generic.List<int>(keys.Select(item => item.Key));

            return keyids;
        }

        /// <summary>
        /// Returns null for blank text. Otherwise, when no term matches exactly, it returns a list
        /// holding only -1, so the category gets a non-empty list rather than null or empty.
        /// </summary>
        private System.Collections.Generic.List<int> QueryKeywordIDsFromSearchString(string searchString)
        {
            if (string.IsNullOrEmpty(searchString) || searchString.Trim().Length < 1) return null;

            System.Collections.Generic.List<int> keyids = null;

            System.Collections.Generic.List<string> splitKeywords = SearchStringParser.SplitItemsBySearchText(searchString);
            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> keys = QueryKeywordIDNames(splitKeywords, true);
            if (keys != null) keyids = new System.Collections.Generic.List<int>(keys.Select(item => item.Key));

            if (keyids == null || keyids.Count < 1)
            {
                if (keyids == null) keyids = new System.Collections.Generic.List<int>();
                keyids.Add(-1);
            }

            return keyids;
        }
    }
}
