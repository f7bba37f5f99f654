/*
 * Reads keywords from a SQL Server Compact database file and copies favorite marks from one
 * content tree to another. LoadAllKeywords and GetKeywords each open their own connection from the
 * file path and query KeywordTable in opposite directions, text to ID and ID to text.
 * MergeFavorite finds favorite items in the source tree and rebuilds each one's name path with
 * BuildPathStack. It follows the same names down the destination tree, flags the matches in memory
 * and writes them with UpdateDbFavField. Database exceptions are caught and dropped, so callers
 * get whatever was read before the failure.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using ContentManagement.Interface;
using ContentManagement.DataModel;

namespace ContentManagement.Client
{
    public static class DatabaseUtility
    {
        /// <summary>
        /// Maps each keyword's VALUE text to its ID. A null or repeated VALUE makes Add throw, and
        /// the catch then leaves only the rows read before it. A database that cannot be opened
        /// gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, int> LoadAllKeywords(string dbPath)
        {
            Dictionary<string, int> KeywordTable = new Dictionary<string, int>();
            using (SqlCeConnection connection = new SqlCeConnection(string.Format("Data Source=\"{0}\"; Persist Security Info=False;", dbPath)))
            {
                try
                {
                    connection.Open();
                    string sqlQueryKeyword = string.Format("SELECT ID, VALUE FROM KeywordTable");
                    SqlCeCommand commandQuery = new SqlCeCommand(sqlQueryKeyword, connection);
                    SqlCeDataReader reader = commandQuery.ExecuteReader();
                    while (reader.Read())
                    {
                        KeywordTable.Add(reader[1] as string, (int)reader[0]);
                    }
                    connection.Close();
                }
                catch (Exception e)
                {
                }
            }

            return KeywordTable;
        }

        /// <summary>
        /// Returns the VALUE text for the given IDs in the order the reader yields rows, not the
        /// order of ids. IDs with no row add nothing. A null or empty ids list returns an empty
        /// list without touching the database.
        /// </summary>
        public static List<string> GetKeywords(string dbpath, List<int> ids)
        {
            List<string> keywordList = new List<string>();
            if (ids != null && ids.Count > 0)
            {
                string dbConnStr = string.Format("Data Source=\"{0}\"; Persist Security Info=False;", dbpath);
                try
                {
                    using (SqlCeConnection connection = new SqlCeConnection(dbConnStr))
                    {
                        connection.Open();
                        string sqlQueryKeyword = string.Format("SELECT VALUE FROM KeywordTable WHERE ID = {0}", ids[0]);
                        // Each pass appends a fresh {0} and formats it at once, so earlier IDs are
                        // already literal text; ids [3, 7] give "SELECT VALUE FROM KeywordTable
                        // WHERE ID = 3 OR ID = 7".
                        for (int i = 1; i < ids.Count; i++)
                        {
                            sqlQueryKeyword += " OR ID = {0}";
                            sqlQueryKeyword = string.Format(sqlQueryKeyword, ids[i]);
                        }
                        SqlCeCommand commandQuery = new SqlCeCommand(sqlQueryKeyword, connection);
                        SqlCeDataReader reader = commandQuery.ExecuteReader();
                        while (reader.Read())
                        {
                            keywordList.Add((string)reader[0]);
                        }
                        connection.Close();
                    }

                }
                catch (Exception e)
                {
                }
            }

            return keywordList;
        }

        private static bool IsFavoriteContent(IContent content)
        {
            return content is IFavoriteSupport && (content as IFavoriteSupport).IsFavorite;
        }

        /// <summary>
        /// The first name in the source path is dropped so the walk begins at destCat. Each middle
        /// name moves destNode to the child of that name and stays put when none matches; the last
        /// name is looked up among destNode's content. For Root/A/B/song the pops are Root
        /// (dropped), A, B, then song. Items with no parent are skipped, and only the first
        /// same-named item that supports favorites is flagged.
        /// </summary>
        public static void MergeFavorite(StorageCategory srcCat, StorageCategory destCat, string destDatabase)
        {
            IList<IContent> srcList = srcCat.GetContentList(IsFavoriteContent);

            List<int> destIds = new List<int>();
            foreach (IContent content in srcList)
            {
                Stack<string> srcPathStack = BuildPathStack(content);

                IStorageCategory destNode = destCat;

                if (srcPathStack.Count > 1)
                {
                    srcPathStack.Pop();
                    string value = string.Empty;
                    while (srcPathStack.Count > 1)
                    {
                        value = srcPathStack.Pop();
                        foreach (IStorageCategory cat in destNode.StorageCategoryChildren)
                        {
                            // string.Compare here is case-sensitive and culture-aware, so names
                            // that differ only in case do not match.
                            if (string.Compare(cat.Name, value) == 0)
                            {
                                destNode = cat;
                                break;
                            }
                        }
                    }

                    value = srcPathStack.Pop();
                    foreach (IContent cont in destNode.ContentChildren)
                    {
                        if (string.Compare(cont.Name, value) == 0)
                        {
                            IFavoriteSupport cloudCont = cont as IFavoriteSupport;
                            if (cloudCont != null)
                            {
                                destIds.Add(cont.ID);
                                cloudCont.IsFavorite = true;
                                break;
                            }
                        }
                    }
                }
            }

            UpdateDbFavField(destIds, destDatabase, 1);
        }

        /// <summary>
        /// Sets IsFavorite to value on every listed ID in one UPDATE, with the WHERE clause chained
        /// the same way as in GetKeywords. An empty list returns before any connection is made. A
        /// null list throws, because the check sits outside the try.
        /// </summary>
        public static void UpdateDbFavField(List<int> ids, string dbPath, int value)
        {
            if (ids.Count == 0)
                return;

            using (SqlCeConnection connection = new SqlCeConnection(string.Format("Data Source=\"{0}\";Persist Security Info=False;", dbPath)))
            {
                try
                {
                    connection.Open();
                    using (SqlCeCommand command = new SqlCeCommand())
                    {
                        string sqlCommand = string.Format("UPDATE ContentTable SET IsFavorite = {0} WHERE (ID = {1})", value, ids[0]);
                        for (int i = 1; i < ids.Count; i++)
                        {
                            sqlCommand += " OR (ID = {0})";
                            sqlCommand = string.Format(sqlCommand, ids[i]);
                        }
                        command.CommandText = sqlCommand;
                        command.Connection = connection;
                        command.ExecuteNonQuery();
                    }

                    connection.Close();
                }
                catch (Exception e)
                {
                }
            }
        }

        /// <summary>
        /// Pushes the item's name and then each ancestor's name up to the root, so the stack pops
        /// from the topmost ancestor down to the item itself.
        /// </summary>
        private static Stack<string> BuildPathStack(IContent content)
        {
            Stack<string> pathStack = new Stack<string>();
            pathStack.Push(content.Name);

            IStorageCategory parent = content.StorageParent;
            while (parent != null)
            {
                pathStack.Push(parent.Name);

                parent = parent.StorageParent;
            }

            return pathStack;
        }
    }
}
