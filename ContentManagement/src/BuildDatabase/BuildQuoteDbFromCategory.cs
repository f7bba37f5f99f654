/*
 * Writes a category tree and its contents into a new SQL Server Compact database file. The
 * constructor deletes any file at the output path, creates the database and runs the embedded
 * quote schema, so Build only has to insert rows. Build opens one connection and walks the tree
 * depth first. It numbers each category and gives it left and right visit numbers, then writes
 * each category row followed by the content rows that belong to it.
 */
using System;

using System.Data.SqlServerCe;
using ContentManagement.Interface;
using System.Runtime.InteropServices.ComTypes;
using System.IO;
namespace ContentManagement.BuildDatabase
{
    public class BuildQuoteDbFromCategory
    {
        /// <summary>
        /// Next ContentTable id. Build resets it to 0 before and after a walk, so ids run 0, 1, 2 …
        /// across the whole tree in insertion order.
        /// </summary>
        private int _contentId;
        private string OutputPath { get; set; }

        private string ConnectionString
        {
            get
            {
                string connstr = string.Format("Data Source=\"{0}\"; Persist Security Info=False;", OutputPath);
                return connstr;
            }
        }

        /// <summary>
        /// Order matters: CreateDatabase must run first because CreateTables opens a connection to
        /// the file it makes.
        /// </summary>
        public BuildQuoteDbFromCategory(string output)
        {
            OutputPath = output;
            CreateDatabase();
            CreateTables();
        }

        public void Build(IStorageCategory root)
        {
            try
            {                
                using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
                {
                    conn.Open();

                    _contentId = 0;

                    // Both counters start at -1 because the walk increments before use, so the
                    // root gets id 0 and left value 0.
                    int id = -1;
                    int travelid = -1;
                    PreorderTreeTraversal(root, ref travelid, ref id, conn);

                    _contentId = 0;

                    conn.Close();

                }
            }
            catch (Exception ex)
            {
                throw new Exception("Building content failed", ex);
            }
        }

        /// <summary>
        /// Nested-set numbering: id and leftid are taken on entry, and rightid after all children,
        /// from one shared visit counter. Example, root with leaves A and B: root id 0 left 0; A id
        /// 1 left 1 right 2; B id 2 left 3 right 4; root right 5. Category rows are written after
        /// their children, in postorder, while ids follow preorder.
        /// </summary>
        private void PreorderTreeTraversal(IStorageCategory root, ref int id, ref int travelid, SqlCeConnection conn)
        {
            travelid++;
            id++;

            int cateid = id;
            int leftid = travelid;

            if (root.StorageCategoryChildren != null && root.StorageCategoryChildren.Count > 0)
            {
                for (int i = 0; i < root.StorageCategoryChildren.Count; i++)
                {
                    PreorderTreeTraversal(root.StorageCategoryChildren[i], ref id, ref travelid, conn);
                }
            }

            // Taking rightid only after the children puts each descendant's left/right pair
            // strictly inside its ancestor's pair.
            travelid++;
            int rightid = travelid;

            // Content rows of this category are written after its own row and reuse its cateid as
            // categoryid.
            InsertCategory(conn, cateid, leftid, rightid, root.Name);

            if (root.ContentChildren != null && root.ContentChildren.Count > 0)
            {
                for (int i = 0; i < root.ContentChildren.Count; i++)
                {
                    InsertContent(root.ContentChildren[i], cateid, conn);
                }                
            }
        }

        private void InsertContent(IContent content, int cateid, SqlCeConnection conn )
        {
            using (SqlCeCommand cmd = new SqlCeCommand("INSERT INTO ContentTable VALUES(@id, @name, @categoryid, @keywordids, @packid)", conn))
            {
                cmd.Parameters.AddWithValue("@id", _contentId);
                cmd.Parameters.AddWithValue("@name", content.Name);
                cmd.Parameters.AddWithValue("@categoryid", cateid);
                // Keyword ids are encoded only when the set is the concrete DataModel.KeywordSet;
                // any other IKeywordSet, or null, stores NULL.
                if (content.KeywordSet is DataModel.KeywordSet)
                {
                    cmd.Parameters.AddWithValue("@keywordids", KeywordIdListEncoding.Encode((content.KeywordSet as DataModel.KeywordSet).IdSet));
                }
                else
                {
                    cmd.Parameters.AddWithValue("@keywordids", DBNull.Value);
                }
                // A PackID of zero or below is stored as NULL rather than as a number.
                if (content.PackID <= 0)
                {
                    cmd.Parameters.AddWithValue("@packid", DBNull.Value);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@packid", content.PackID);
                }
 
                // The counter advances before the insert runs; if ExecuteNonQuery throws, the
                // exception leaves Build and is wrapped there.
                _contentId++;

                cmd.ExecuteNonQuery();
                
            }
        }

        private void InsertCategory(SqlCeConnection conn, int id, int leftid, int rightid, string name)
        {
            using (SqlCeCommand cmd = new SqlCeCommand("INSERT INTO CategoryTable VALUES(@id, @name, @leftid, @rightid)", conn))
            {
                cmd.Parameters.AddWithValue("@id", id);
                cmd.Parameters.AddWithValue("@name", name);
                cmd.Parameters.AddWithValue("@leftid", leftid);
                cmd.Parameters.AddWithValue("@rightid", rightid);
                cmd.ExecuteNonQuery();
            }
        }

        private void CreateTables()
        {
            try
            {
                using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
                {
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

                    // Reads the embedded QuoteDbSchema.sqlce resource. Each non-empty line that
                    // does not start with // is run as one whole SQL statement, so a statement
                    // cannot span lines.
                    using (Stream stream = assembly.GetManifestResourceStream("ContentManagement.BuildDatabase.QuoteDbSchema.sqlce"))
                    {
                        StreamReader reader = new StreamReader(stream);

                        conn.Open();

                        while (!reader.EndOfStream)
                        {
                            string line = reader.ReadLine();
                            if (!string.IsNullOrEmpty(line) && !line.StartsWith("//"))
                            {
                                SqlCeCommand cmd = new SqlCeCommand(line, conn);
                                cmd.ExecuteNonQuery();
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

        private void CreateDatabase()
        {
            try
            {
                // Any existing file at OutputPath is deleted first, so each construction starts
                // from an empty database.
                if (System.IO.File.Exists(OutputPath))
                {
                    System.IO.File.Delete(OutputPath);
                }

                SqlCeEngine engine = new SqlCeEngine(ConnectionString);
                engine.CreateDatabase();
            }
            catch (Exception)
            {
                throw new Exception("Creating database failed");                               
            }
        }        
    }
}
