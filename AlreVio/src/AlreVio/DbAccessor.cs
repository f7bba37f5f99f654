/*
 * Maps each of four root content categories to a SQL Server Compact database file and runs
 * commands against the file for the category given. Roots builds that map on first read. The two
 * private helpers check that the category is a root, look up its path, and open a fresh connection
 * for the call. They then attach that connection to the caller's command and either execute it or
 * fill a DataTable. The public methods only build command text and pass it through those helpers.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data;
using ContentManagement.Interface;
using MonetData.Struct;

namespace AlreVio
{
    public class DbAccessor
    {
        /// <summary>
        /// Cache of root category to database path; stays null until Roots is first read.
        /// </summary>
        private static Dictionary<IStorageCategory, string> _roots;
        public static Dictionary<IStorageCategory, string> Roots
        {
            get
            {
                // Filled once; every later read returns the same dictionary instance.
                if (_roots==null)
                {
                    _roots = new Dictionary<IStorageCategory, string>();
                    _roots.Add(ContentRoot.LayoutRoot, DbPathManager.LayoutDatabasePath);
                    _roots.Add(ContentRoot.GraphicRoot, DbPathManager.GraphicDatabasePath);
                    _roots.Add(ContentRoot.BlankRoot, DbPathManager.BlankLayoutDatabasePath);
                    _roots.Add(ContentRoot.QuoteRoot, DbPathManager.QuoteDatabasePath);
                }
                return _roots;
            }
        }

        private static void ExecuteDbCommandNonQuery(SqlCeCommand cmd, IStorageCategory rootCate)
        {
            // A category with a StorageParent is a subcategory and has no database of its own;
            // only parentless categories can be looked up.
            if (rootCate == null || rootCate.StorageParent != null)
            {
                throw new InvalidOperationException("can only pass in root category");
            }
            string link = null;
            try
            {
                // The indexer throws KeyNotFoundException for a root that is not one of the four
                // registered, which is rethrown as InvalidOperationException.
                link = Roots[rootCate];
            }
            catch (KeyNotFoundException)
            {
                throw new InvalidOperationException("wrong root category");
            }

            // Each call opens its own connection, and the using block disposes it whether or not
            // the command throws.
            using (SqlCeConnection con = new SqlCeConnection(String.Format("Data Source=\"{0}\";Persist Security Info=False;", link)))
            {
                try
                {
                    con.Open();
                    // Commands arrive without a connection and are bound here, so callers never
                    // handle connections themselves.
                    cmd.Connection = con;
                    cmd.ExecuteNonQuery();
                    con.Close();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        private static DataTable ExecuteDbCommand(SqlCeCommand cmd, IStorageCategory rootCate)
        {
            if (rootCate == null || rootCate.StorageParent != null)
            {
                throw new InvalidOperationException("can only pass in root category");
            }
            string link = null;
            try
            {
                link = Roots[rootCate];
            }
            catch (KeyNotFoundException)
            {
                throw new InvalidOperationException("wrong root category");
            }
            DataTable rt = null;
            using (SqlCeConnection con = new SqlCeConnection(String.Format("Data Source=\"{0}\";Persist Security Info=False;", link)))
            {
                try
                {
                    con.Open();
                    cmd.Connection = con;
                    rt = new DataTable();
                    // The adapter runs the command and copies every row into rt, so the table
                    // stays usable after the connection closes.
                    SqlCeDataAdapter cda = new SqlCeDataAdapter(cmd);
                    cda.Fill(rt);
                    con.Close();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return rt;
        }

        public static List<string> GetAllSearchSortedKeyword()
        {
            SqlCeCommand cmd = new SqlCeCommand()
            {
                CommandText = "SELECT LOWER(Value) FROM KeywordTable ORDER BY Value"
            };
            DataTable dt = ExecuteDbCommand(cmd, ContentRoot.LayoutRoot);
            List<string> rt = null;
            // No rows yields null rather than an empty list, so callers must test for null.
            if (dt != null && dt.Rows.Count > 0)
            {
                rt = new List<string>();
                foreach (DataRow row in dt.Rows)
                {
                    // A DBNull value comes out as null through the as cast.
                    rt.Add(row[0] as string);
                }
            }

            return rt;
        }

        public static void UpdateIsFavorite(int contentId, bool newValue, IStorageCategory rootCate)
        {
            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                // newValue becomes 1 or 0, and "D" writes the id as plain digits; for example, id
                // 42 with true gives "UPDATE ContentTable SET IsFavorite = 1 WHERE (ID = 42)".
                string str = String.Format("UPDATE ContentTable SET IsFavorite = {0} WHERE (ID = {1})", (newValue ? 1 : 0), contentId.ToString("D"));
                cmd.CommandText = str;
                // rootCate chooses which database file is updated; a non-root or unregistered
                // category throws before any SQL runs.
                ExecuteDbCommandNonQuery(cmd, rootCate);
            }
        }
    }
}
