/*
 * Writes a category tree and a keyword dictionary into a new SQL Server Compact database file at
 * OutputPath. Build deletes any existing file, creates the database and runs the table statements
 * from an embedded schema resource, then opens one connection for the data passes. Categories and
 * contents are written by two separate walks of the same tree, each starting from id -1, so the
 * category id stored on each content row matches the id its category got in the first walk. The
 * category walk also numbers each node's entry and exit, giving every row a left/right pair that
 * encloses the pairs of all its descendants; keywords are inserted last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.SqlServerCe;
using ContentManagement.Interface;
using System.Reflection;
using System.Data;
using ContentManagement.DataModel;

namespace ContentManagement.BuildDatabase
{
    public class BuildLayoutDbFromCategory
    {
        public string OutputPath
        {
            get;
            private set;
        }

        public BuildLayoutDbFromCategory(string outputPath)
        {
            OutputPath = outputPath;
        }

        /// <summary>
        /// Keywords may be null or empty, in which case the keyword table is left empty. A failure
        /// while inserting rows is rethrown wrapped with a short message, and the partly written
        /// file stays on disk.
        /// </summary>
        public void Build(IStorageCategory root, Dictionary<string, int> keywords)
        {
            File.Delete(OutputPath);
            // The database must exist before CreateTables opens a connection to it, and the tables
            // must exist before any inserts.
            CreateDatabase();
            CreateTables();

            using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
            {
                conn.Open();

                InsertCategoryAndContent(conn, root);
                InsertKeywords(conn, keywords);
                conn.Close();
            }
        }

        /// <summary>
        /// One prepared command is reused for every entry, with only its parameter values changing
        /// between executions. The entry's value becomes the id column and its key the text column,
        /// so an entry {"sun", 3} gives the row (3, "sun").
        /// </summary>
        void InsertKeywords(SqlCeConnection conn, Dictionary<string, int> keywords)
        {
            if (keywords == null ||
                keywords.Count < 1)
                return;

            try
            {
                string sql = "INSERT INTO KeywordTable VALUES(@id, @value)";
                using (SqlCeCommand command = new SqlCeCommand(sql, conn))
                {
                    command.Parameters.Add("@id", SqlDbType.Int);
                    command.Parameters.Add("@value", SqlDbType.NVarChar);

                    command.Prepare();
                    foreach (KeyValuePair<string, int> kv in keywords)
                    {
                        command.Parameters["@id"].Value = kv.Value;
                        command.Parameters["@value"].Value = kv.Key;
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Building keyword table failed", e);
            }
        }

        /// <summary>
        /// Running id for content rows across the whole content walk. It is reset to 0 before the
        /// walk and advances only when an insert reports one affected row, so ids run on from 0
        /// across all categories.
        /// </summary>
        int _contentId;
        void InsertCategoryAndContent(SqlCeConnection conn, IStorageCategory root)
        {
            _contentId = 0;
            int outid = -1;
            int travelid = -1;

            try
            {
                // Both walks receive travelid and id by value, so each one starts again from -1
                // and gives the root id 0. The content walk depends on this to reproduce the
                // category ids written by the first walk.
                InsertAllCategories(travelid, outid, root, conn);
                InsertAllContents(travelid, outid, root, conn);
                _contentId = 0;
            }
            catch (Exception e)
            {
                throw new Exception("Building content failed", e);
            }
        }

        void InsertAllCategories(int travelid, int id, IStorageCategory di, SqlCeConnection conn)
        {
            string sql = "INSERT INTO CategoryTable VALUES(@id, @name, @leftid, @rightid)";
            SqlCeCommand command = new SqlCeCommand(sql, conn);
            command.Parameters.Add("@id", SqlDbType.Int);
            command.Parameters.Add("@name", SqlDbType.NVarChar);
            command.Parameters.Add("@leftid", SqlDbType.Int);
            command.Parameters.Add("@rightid", SqlDbType.Int);
            command.Prepare();

            PreorderTreeTraversal(di, ref id, ref travelid, command, true);

            command.Dispose();
        }

        void InsertAllContents(int travelid, int id, IStorageCategory di, SqlCeConnection conn)
        {
            string sql = "INSERT INTO ContentTable VALUES(@id, @name, @categoryid, @keywordids, @PackID, @IndexID, @isfavorite, @SizeInBytes)";
            SqlCeCommand command = new SqlCeCommand(sql, conn);
            command.Parameters.Add("@id", SqlDbType.Int);
            command.Parameters.Add("@name", SqlDbType.NVarChar);
            command.Parameters.Add("@categoryid", SqlDbType.Int);
            command.Parameters.Add("@keywordids", SqlDbType.NVarChar);
            command.Parameters.Add("@PackID", SqlDbType.Int);
            command.Parameters.Add("@IndexID", SqlDbType.Int);
            command.Parameters.Add("@isfavorite", SqlDbType.Bit);
            command.Parameters.Add("@SizeInBytes", SqlDbType.Int);
            command.Prepare();

            PreorderTreeTraversal(di, ref id, ref travelid, command, false);

            command.Dispose();
        }

        /// <summary>
        /// Gives each node its id on entry, takes its left number from the entry count, walks all
        /// children, then takes its right number from the exit count. The row is executed only
        /// after the children, so children's rows are written before their parent's. Example
        /// starting from -1: a root with two leaf children gives child A id 1 (left 1, right 2),
        /// child B id 2 (left 3, right 4), and the root id 0 (left 0, right 5).
        /// </summary>
        void PreorderTreeTraversal(IStorageCategory root, ref int id, ref int travelid, SqlCeCommand cmd, bool isCategory)
        {
            travelid++;
            id++;
            int lid = id;
            int lLeft = travelid;

            IList<IStorageCategory> children = root.StorageCategoryChildren;
            if (children != null &&
                children.Count > 0)
            {
                for (int i = 0; i < children.Count; i++)
                {
                    PreorderTreeTraversal(children[i], ref id, ref travelid, cmd, isCategory);
                }
            }
            // The second increment on leaving a node makes its right number larger than that of
            // every descendant. As a result, a node's descendants are exactly the rows whose left
            // number lies between its left and right numbers.
            travelid++;
 
            int lRight = travelid;
            if (isCategory)
                InsertCategory(cmd, lid, lLeft, lRight, root.Name);
            else
                InsertContents(root, cmd, lid);
        }

        /// <summary>
        /// Writes one row per direct content child, with cateid as the category id from the
        /// same-order walk. IndexID is the child's position in this category's list and restarts at
        /// 0 for each category. The row id comes from the shared counter and is also written back
        /// onto the content object.
        /// </summary>
        void InsertContents(IStorageCategory root, SqlCeCommand cmd, int cateid)
        {
            IList<IContent> contentSources = root.ContentChildren;
            IContent cs = null;
            if (contentSources != null &&
                contentSources.Count > 0)
            {
                for (int i = 0; i < contentSources.Count; i++)
                {
                    cs = contentSources[i];
                    cs.ID = _contentId;

                    cmd.Parameters["@id"].Value = _contentId;
                    cmd.Parameters["@name"].Value = cs.Name;
                    cmd.Parameters["@categoryid"].Value = cateid;
                    cmd.Parameters["@keywordids"].Value = (cs.KeywordSet as KeywordSet).Value;

                    // Pack ids of zero or below are stored as database null instead of as the
                    // number.
                    if (cs.PackID > 0)
                    {
                        cmd.Parameters["@PackID"].Value = cs.PackID;
                    }
                    else
                    {
                        cmd.Parameters["@PackID"].Value = System.DBNull.Value;
                    }
                    cmd.Parameters["@IndexID"].Value = i;
                    cmd.Parameters["@isfavorite"].Value = System.DBNull.Value;
                    cmd.Parameters["@SizeInBytes"].Value = (cs as IEsdContent).DownloadSize;

                    int ret = cmd.ExecuteNonQuery();
                    if (ret == 1)
                        _contentId++;
                }
            }
        }

        void InsertCategory(SqlCeCommand com, int id, int leftid, int rightid, string name)
        {
            com.Parameters["@id"].Value = id;
            com.Parameters["@name"].Value = name;
            com.Parameters["@leftid"].Value = leftid;
            com.Parameters["@rightid"].Value = rightid;
            com.ExecuteNonQuery();
        }

        void CreateTables()
        {
            try
            {
                using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
                {
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    // The schema is an embedded resource named after this class's namespace plus
                    // ".DbSchema.sqlce". Each non-empty line runs as one complete statement, so a
                    // statement must not span several lines.
                    using (Stream stream = assembly.GetManifestResourceStream(typeof(BuildLayoutDbFromCategory).Namespace + ".DbSchema.sqlce"))
                    {
                        StreamReader sr = new StreamReader(stream);
                        conn.Open();
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            // Index creation lines are skipped, so the built file gets the tables
                            // without those indexes.
                            if (!string.IsNullOrEmpty(line) &&
                                !line.StartsWith("CREATE INDEX"))
                            {
                                SqlCeCommand command = new SqlCeCommand(line, conn);
                                command.ExecuteNonQuery();
                            }
                        }
                        conn.Close();
                    }
                }
            }
            catch
            {
                throw new Exception("Creating table failed");
            }
        }

        void CreateDatabase()
        {
            try
            {
                if (File.Exists(OutputPath))
                    File.Delete(OutputPath);

                SqlCeEngine engine = new SqlCeEngine(ConnectionString);
                engine.CreateDatabase();
            }
            catch (Exception)
            {
                throw new Exception("Creating database failed");
            }
        }

        string ConnectionString
        {
            get
            {
                // OutputPath is quoted inside Data Source, and the database is case sensitive with
                // locale 1033 and no encryption. CreateDatabase and every later connection use
                // this same string.
                string format = "Data Source=\"{0}\"; LCID=1033; Password={1}; Encrypt = FALSE; Case Sensitive=true";
                string connectionString = string.Format(format, OutputPath, "");
                return connectionString;
            }
        }
    }
}
