/*
 * Builds a compressed SQL Server Compact database of categories, contents and keywords from a
 * content folder, logging each step to a text file. Build runs the steps in a fixed order. It
 * creates the file and the tables from the embedded schema, and fetches keywords per content from
 * a remote SQL Server on three thread-pool workers. It then inserts the keywords and gives each an
 * id, inserts categories and contents by a depth-first nested-set walk, adds indexes, renames the
 * root category and compresses the file. The content keyword map, the content id counter and the
 * keyword error field carry state between these steps, and IsDone reports completion by looking
 * for the final marker in the log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Data.SqlClient;

namespace ContentManagement.BuildDatabase
{
    public class DatabaseBuilder
    {
        /// <summary>
        /// Next ContentTable id. InsertCategoryAndContent resets it to 0, and InsertContents
        /// advances it only after a row is written, so ids are contiguous from 0.
        /// </summary>
        private int _contentId;
        public int ProductID { get; private set; }
        public int LocaleID { get; private set; }
        public string ContentPath { get; private set; }
        public string OutputPath { get; private set; }
        /// <summary>
        /// Maps a content path to its encoded keyword id list. BuildContentEncodedKeywordMap fills
        /// it and InsertContents reads it; contents absent from it get an empty list.
        /// </summary>
        private Dictionary<string, string> _contentKeywordMap = new Dictionary<string, string>();
        private Source.IContentSourceProvider _sourceProvider;
        /// <summary>
        /// Set by a keyword worker that fails. BuildContentKeywordMap clears it before starting the
        /// workers and throws if it is set after all of them finish; if several workers fail, the
        /// last assignment wins.
        /// </summary>
        private Exception _keywordError;

        /// <summary>
        /// The log path is static, so every instance writes to the same file in the user's Personal
        /// folder. Each constructor deletes it and starts a fresh log.
        /// </summary>
        private static string _logFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\createDbLog.txt";

        public DatabaseBuilder(string contentPath, int productID, int localeID, string outputPath, Source.IContentSourceProvider provider)
        {
            ProductID = productID;
            LocaleID = localeID;
            ContentPath = contentPath;
            OutputPath = outputPath;
            _sourceProvider = provider;

            if (File.Exists(_logFile))
            {
                File.Delete(_logFile);
            }

            WriteLog("Start Time: " + DateTime.Now.ToString());
            WriteLog("Source: " + contentPath);
            WriteLog("Target: " + outputPath);
        }

        private void WriteLog(string log)
        {
            File.AppendAllText(_logFile, "\r\n" + log);
        }

        /// <summary>
        /// Reads the log file for the !!Done!! marker that Build writes as its last line. Until
        /// Build has finished without throwing, the marker is absent and this returns false.
        /// </summary>
        public bool IsDone()
        {
            bool result = false;
            string text = File.ReadAllText(_logFile);
            if (text.Contains("!!Done!!"))
            {
                result = true;
            }

            return result;
        }
        #region Database building process

        // The whole build process contains following steps
        // 1. Create database.
        // 2. Create tables in database according to DbSchema.sqlce file.
        // 3. Insert categories and contents with log information to database.
        // 4. Build index tables.
        // 5. Compress database with zlib
        public void Build()
        {
            // The folder is checked before CreateDatabase, so a missing content path fails without
            // deleting an existing output file.
            if (!Directory.Exists(ContentPath))
            {
                string log = "Content path does not exist.";
                WriteLog(log);
                throw new Exception(log);
            }
            // Order matters: tables must exist before content inserts, indexes are created after
            // all rows are in, and the root rename needs the root row. Compress goes last because
            // every earlier step opens OutputPath as a database.
            CreateDatabase();
            CreateTables();
            BuildContent();
            BuildIndices();
            UpdateRootCategoryName();
            Compress();

            WriteLog("End Time: " + DateTime.Now.ToString());
            WriteLog("!!Done!!");
        }

        private void UpdateRootCategoryName()
        {
            try
            {
                using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
                {
                    conn.Open(); 
                    // The root always has id 0 because the walk starts its id counter at -1. It is
                    // renamed to the output file name without extension, e.g. C:\out\Quotes.sdf
                    // gives Quotes.
                    SqlCeCommand cmd = new SqlCeCommand("UPDATE CategoryTable SET name = @name WHERE id = 0", conn);

                    cmd.Parameters.AddWithValue("@name", Path.GetFileNameWithoutExtension(OutputPath));

                    cmd.ExecuteNonQuery();

                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                string log = "Change root name failed. Exception: " + ex.Message;
                WriteLog(log);
                throw new Exception(log);
            }
        }

        /// <summary>
        /// Compress the database with zlib
        /// </summary>
        private void Compress()
        {
            // The compressed data is written to a temporary file and then copied over OutputPath,
            // replacing the uncompressed database.
            string temp = Path.GetTempFileName();

            zlib.ZlibHelper.CompressFile(OutputPath, temp);
            File.Copy(temp, OutputPath, true);
        }

        private void BuildIndices()
        {
            try
            {
                using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
                {
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    using (Stream s = assembly.GetManifestResourceStream("ContentManagement.BuildDatabase.DbSchema.sqlce"))
                    {
                        StreamReader reader = new StreamReader(s);
                        conn.Open();

                        while (!reader.EndOfStream)
                        {
                            string line = reader.ReadLine();
                            if (!string.IsNullOrEmpty(line))
                            {
                                // Only CREATE INDEX lines run here. CreateTables skips exactly
                                // these lines from the same DbSchema.sqlce resource, so together
                                // the two methods run every non-empty line once.
                                if (line.StartsWith("CREATE INDEX"))
                                {
                                    SqlCeCommand cmd = new SqlCeCommand(line, conn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }

                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                string log = "Creating index failed. Exception: " + ex.Message;
                WriteLog(log);
                throw new Exception(log);
            }
        }

        private void BuildContent()
        {
            // Keyword ids must exist before the encoded map is built, and the encoded map must be
            // full before InsertCategoryAndContent reads it, so these calls cannot be reordered.
            Dictionary<string, List<string>> map = BuildContentKeywordMap();
            IEnumerable<string> keywordlist = MakeSortedKeywordList(map);

            Dictionary<string, int> keywordAndID = InsertKeywords(keywordlist);
            BuildContentEncodedKeywordMap(map, keywordAndID);

            InsertCategoryAndContent();
        }

        /// <summary>
        /// Make all keywords the contents have and eliminate all duplicate keywords.
        /// </summary>
        /// <returns>A sorted list of keywords without any redundancy</returns>
        private IEnumerable<string> MakeSortedKeywordList(Dictionary<string, List<string>> map)
        {
            // Merges every content's keywords into one set, so a keyword shared by several
            // contents appears once.
            HashSet<string> keywordHash = new HashSet<string>();
            foreach (var content in map)
            {
                List<string> keywords = content.Value;
                foreach (string keyword in keywords)
                {                    
                    keywordHash.Add(keyword);                    
                }
            }

            List<string> keywordList = new List<string>(keywordHash);
            // After sorting, position decides the id in InsertKeywords: e.g. {DOG, CAT, DOG}
            // becomes [CAT, DOG] and gets ids 0 and 1. Sort uses the default string comparer.
            keywordList.Sort();

            return keywordList;
        }

        private void BuildContentEncodedKeywordMap(Dictionary<string, List<string>> map, Dictionary<string, int> keywordAndIdMap)
        {
            foreach (var item in map)
            {
                List<int> ids = new List<int>();

                foreach (string keyword in item.Value)
                {
                    // Every keyword in the map must have an id. One whose insert failed is missing
                    // from keywordAndIdMap, and this indexer then throws KeyNotFoundException,
                    // ending the build.
                    int id = keywordAndIdMap[keyword];
                    ids.Add(id);
                }

                // Ids keep the content's own keyword order, which the worker sorted. A keyword
                // repeated in one content's list repeats its id.
                string EncodedId = KeywordIdListEncoding.Encode(ids);

                _contentKeywordMap.Add(item.Key, EncodedId);
            }
        }

        /// <summary>
        /// Insert all keywords into database with an uniqueID started with 0.
        /// </summary>
        /// <param name="list">The keywords that will be inserted</param>
        /// <returns> Every keyword with its id in database </returns>
        private Dictionary<string, int> InsertKeywords(IEnumerable<string> list)
        {
            Dictionary<string, int> keywordAndID = new Dictionary<string, int>();

            using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
            {
                conn.Open();
                // One prepared command is reused for every keyword; only the parameter values
                // change per row.
                SqlCeCommand cmd = new SqlCeCommand("INSERT INTO KeywordTable VALUES(@id, @value)", conn);
                cmd.Parameters.Add("@id", SqlDbType.Int);
                cmd.Parameters.Add("@value", SqlDbType.NVarChar);
                cmd.Prepare();

                int id = 0;
                foreach (string keyword in list)
                {
                    cmd.Parameters["@id"].Value = id;
                    cmd.Parameters["@value"].Value = keyword;

                    try
                    {
                        int res = cmd.ExecuteNonQuery();
                        // The id advances only when a row is written, so a failed keyword leaves
                        // no gap. Ids stay 0, 1, 2 … over the keywords that were inserted.
                        if (res == 1 )  // on success
                        {
                            keywordAndID.Add(keyword, id);
                            id++;
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteLog(string.Format("Error in inserting keyword [{0}]. Exception: {1}", keyword, ex.Message));
                    }
                }

                conn.Close();
            }

            WriteLog("Keywords are inserted into database");

            return keywordAndID;
        }

        /// <summary>
        /// Work item for one keyword worker: the shared result map, the worker's slice of contents,
        /// and the event it sets when it ends.
        /// </summary>
        private class SubTask
        {
            public Dictionary<string, List<string>> _map;
            public List<Source.IContentSource> _contents;
            public ManualResetEvent _event;
        }

        /// <summary>
        /// The progress counters are static and shared by all instances. Workers raise Progress
        /// with Interlocked.Increment, and BuildContentKeywordMap sets TotalContentCount and resets
        /// Progress before starting them.
        /// </summary>
        public static int Progress;
        public static int TotalContentCount;
        private void SubTask4BuildContentKeywordMap(object param)
        {
            SubTask task = param as SubTask;

            // Each worker opens its own connection and prepared stored-procedure command, so no
            // SQL object is shared between threads. Only map is shared, and it is guarded by lock.
            var contents = task._contents.ToArray();
            var map = task._map;

            try
            {
                const string medusaConnectionString = "Data Source=sqlserver.example;Initial Catalog=Medusa;User Id=<USER_ID>;Password=<PASSWORD>";
                using (SqlConnection conn = new SqlConnection(medusaConnectionString))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("CMS_GetKeywords", conn);
                    cmd.CommandTimeout = 150; 
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new SqlParameter("@productID", SqlDbType.Int));
                    cmd.Parameters.Add(new SqlParameter("@localeID", SqlDbType.Int));
                    cmd.Parameters.Add(new SqlParameter("@filePath", SqlDbType.NText));

                    cmd.Prepare();

                    foreach (Source.IContentSource content in contents)
                    {
                        System.Threading.Interlocked.Increment(ref Progress);

                        string path = content.Path;
                        // The path is rewritten by the source provider for the lookup only. The
                        // original content.Path stays the map key, and that key is what
                        // InsertContents looks up.
                        path = _sourceProvider.QualifyPathForMedusa(path, ContentPath);

                        cmd.Parameters["@productID"].Value = ProductID;
                        cmd.Parameters["@localeID"].Value = LocaleID;
                        cmd.Parameters["@filePath"].Value = path;

                        List<string> keyword = null;

                        // One reader per content. It is closed before the next ExecuteReader on
                        // the same connection.
                        SqlDataReader reader = cmd.ExecuteReader();
                        if (reader != null)
                        {
                            if (reader.HasRows)
                            {
                                keyword = new List<string>();
                                while (reader.Read())
                                {
                                    // some values in db may contain a '\r\n' or '\t', which makes binary keyword matching wont work in database
                                    string major = reader.IsDBNull(1) ? null : reader.GetString(1);
                                    string minor = reader.IsDBNull(2) ? null : reader.GetString(2);

                                    // Columns 1 and 2 give two keyword parts. When both are
                                    // present they are trimmed and upper-cased and added once if
                                    // equal, e.g. ' dog ' and 'DOG' give one DOG. When only one is
                                    // present it is trimmed but keeps its case.
                                    if (!string.IsNullOrEmpty(major) && !string.IsNullOrEmpty(minor))
                                    {
                                        major = major.Trim().ToUpper();
                                        minor = minor.Trim().ToUpper();
                                        if (major.Equals(minor))
                                        {
                                            keyword.Add(major);
                                        }
                                        else
                                        {
                                            keyword.Add(major);
                                            keyword.Add(minor);
                                        }
                                    }
                                    else if (!string.IsNullOrEmpty(major) )
                                    {
                                        major = major.Trim();
                                        keyword.Add(major);
                                    }
                                    else if (!string.IsNullOrEmpty(minor))
                                    {
                                        minor = minor.Trim();
                                        keyword.Add(minor);
                                    }
                                }
                            }

                            reader.Close();
                        }

                        // A content with no rows gets no map entry and later an empty keyword
                        // list. A content path seen twice makes Add throw, which stops this worker
                        // and is reported through _keywordError.
                        if (keyword != null)
                        {
                            lock (map)
                            {
                                keyword.Sort();
                                map.Add(content.Path, keyword);
                            }
                        }
                    }

                    conn.Close();

                }
            }
            catch (Exception ex)
            {
                string log = "Error occurred during fetching keyword data. Exception: " + ex.Message;
                WriteLog(log);
                // The error is kept and raised by BuildContentKeywordMap after all workers finish.
                _keywordError = ex;
            }
            finally
            {
                // The event is set in finally so that WaitAll in BuildContentKeywordMap returns
                // even when this worker fails.
                task._event.Set();
            }
        }

        private Dictionary<string, List<string>> BuildContentKeywordMap()
        {
            Dictionary<string, List<string>> map = new Dictionary<string,List<string>>();


            List<Source.IContentSource> contents = _sourceProvider.GetAllContent(ContentPath);

            TotalContentCount = contents.Count;
            Progress = 0;
            _keywordError = null;

            const int subTaskCount = 3;
            // Splits the contents into three slices of count/3 each, and the last slice also takes
            // the remainder. Example: 10 contents give pieceCount 3 and slices 0-2, 3-5 and 6-9.
            // With fewer than 3 contents pieceCount is 0 and the last worker gets everything.
            int pieceCount = contents.Count / subTaskCount;
            ManualResetEvent[] events = new ManualResetEvent[subTaskCount];
            for (int i = 0; i < subTaskCount; i++)
            {                
                List<Source.IContentSource> piece = new List<Source.IContentSource>(pieceCount);

                int j;
                for (j = pieceCount * i; j < pieceCount * (i + 1); j++)
                {
                    piece.Add(contents[j]);
                }

                if (i == subTaskCount - 1)
                {
                    // the final
                    for ( int k = j ; k < contents.Count ; k ++ )
                    {
                        piece.Add(contents[k]);
                    }                
                }

                events[i] = new ManualResetEvent(false);
                SubTask task = new SubTask { _map = map, _contents = piece, _event = events[i] };
                // The workers run on the thread pool and fill the one shared map at the same time.
                System.Threading.ThreadPool.QueueUserWorkItem(SubTask4BuildContentKeywordMap, task);
            }
            
            // Blocks until all three events are set; map is read only after this.
            System.Threading.WaitHandle.WaitAll(events);

            if (_keywordError != null)
            {
                throw new Exception("Fetching keyword data failed", _keywordError);
            }

            WriteLog("Fetched keywords from Medusa.");

            return map;
        }

        /// <summary>
        /// Insert both category and content with 'Preorder Tree Traversal' algorithm
        /// </summary>
        private void InsertCategoryAndContent()
        {
            // _contentId is reset here, and travelid and id are passed by value to both passes.
            // Each pass therefore starts from -1 and numbers the tree the same way, given the same
            // child order from the provider. That lets content rows carry the same categoryid as
            // the category rows from the first pass.
            _contentId = 0;

            int travelid = -1;
            int id = -1;

            Source.ICategorySource root = _sourceProvider.GetRootCategory(ContentPath);

            try
            {
                using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
                {
                    conn.Open();

                    // All categories are written first, then a second full walk writes all
                    // contents.
                    InsertAllCategories(travelid, id, root, conn);
                    InsertAllContents(travelid, id, root, conn);

                    conn.Close();

                    _contentId = 0;
                }
            }
            catch (Exception ex)
            {
                string log = "Error occurred during inserting category and content. Exception: " + ex.Message;
                WriteLog(log);
                throw new Exception("Building content failed", ex);
            }
        }

        private void InsertAllCategories(int travelid, int id, Source.ICategorySource root, SqlCeConnection conn)
        {
            // One prepared command serves the whole walk; PreorderTreeTraversal only sets its
            // parameter values.
            SqlCeCommand cmd = new SqlCeCommand("INSERT INTO CategoryTable VALUES(@id, @name, @leftid, @rightid)", conn);
            cmd.Parameters.Add("@id", SqlDbType.Int);
            cmd.Parameters.Add("@name", SqlDbType.NVarChar);
            cmd.Parameters.Add("@leftid", SqlDbType.Int);
            cmd.Parameters.Add("@rightid", SqlDbType.Int);
            cmd.Prepare();

            PreorderTreeTraversal(root, ref id, ref travelid, cmd, true);

            cmd.Dispose();

            WriteLog("Categories are inserted.");
        }

        private void InsertAllContents(int travelid, int id, Source.ICategorySource root, SqlCeConnection conn)
        {
            SqlCeCommand cmd = new SqlCeCommand(@"INSERT INTO ContentTable VALUES(@id, @name, @categoryid, @keywordids, @PackID, @IndexID, @isfavorite, @SizeInBytes)", conn);
            cmd.Parameters.Add("@id", SqlDbType.Int);
            cmd.Parameters.Add("@name", SqlDbType.NVarChar);
            cmd.Parameters.Add("@categoryid", SqlDbType.Int);
            cmd.Parameters.Add("@keywordids", SqlDbType.NVarChar);
            cmd.Parameters.Add("@PackID", SqlDbType.Int);
            cmd.Parameters.Add("@IndexID", SqlDbType.Int);
            cmd.Parameters.Add("@isfavorite", SqlDbType.Bit);
            cmd.Parameters.Add("@SizeInBytes", SqlDbType.Int);
            cmd.Prepare();

            PreorderTreeTraversal(root, ref id, ref travelid, cmd, false);

            cmd.Dispose();

            WriteLog("Contents are inserted");
        }

        /// <summary>
        /// Nested-set numbering: id and leftid are taken on entry, and rightid after all children,
        /// from one shared counter. Example, root with leaves A and B: root id 0 left 0; A id 1
        /// (1,2); B id 2 (3,4); root right 5. Rows are written after the children. isCategory picks
        /// what a call writes, but the numbering runs the same either way.
        /// </summary>
        private void PreorderTreeTraversal(Source.ICategorySource root, ref int id, ref int travelid, SqlCeCommand cmd, bool isCategory)
        {
            travelid++;
            id++;

            int cateid = id;
            int leftid = travelid;

            var categories = root.GetCategoryChildren();
            if (categories != null && categories.Count > 0)
            {
                for (int i = 0; i < categories.Count; i++)
                {
                    PreorderTreeTraversal(categories[i], ref id, ref travelid, cmd, isCategory);
                }
            }

            travelid++;
            int rightid = travelid;

            if (isCategory)
            {
                InsertCategory(cmd, cateid, leftid, rightid, root.Name);
            }
            else
            {
                InsertContents(root, cmd, cateid);
            }
        }

        private void InsertContents(Source.ICategorySource root, SqlCeCommand cmd, int cateid )
        {
            var contents = root.GetContentChildren();
            if (contents != null && contents.Count > 0)
            {
                for (int i = 0; i < contents.Count; i++)
                {
                    // A content whose path has no map entry gets an empty string, which
                    // CheckForIDsLength passes through unchanged.
                    string keywordList = "";
                    try
                    {
                        cmd.Parameters["@id"].Value = _contentId;
                        cmd.Parameters["@name"].Value = contents[i].Name;
                        cmd.Parameters["@categoryid"].Value = cateid;
                        keywordList = _contentKeywordMap.ContainsKey(contents[i].Path) ? _contentKeywordMap[contents[i].Path] : "";
                        keywordList = CheckForIDsLength(keywordList, contents[i].Name);
                        cmd.Parameters["@keywordids"].Value = keywordList;
                        cmd.Parameters["@PackID"].Value = DBNull.Value;
                        // IndexID is the content's position among its category's content children,
                        // counted from 0 in each category.
                        cmd.Parameters["@IndexID"].Value = i;
                        cmd.Parameters["@isfavorite"].Value = DBNull.Value;
                        cmd.Parameters["@SizeInBytes"].Value = contents[i].SizeInBytes;
                        int res = cmd.ExecuteNonQuery();
                        // The id advances only after a row is written, so failed contents leave no
                        // gap. A failure is logged with its keyword list, and the loop goes on.
                        if (res == 1)       // success
                        {
                            _contentId++;
                        }
                    }
                    catch (Exception ex)
                    {          
                        WriteLog(string.Format("Error in inserting content [{0}]. Exception: {1}", contents[i].Name, ex.Message));
                        WriteLog(string.Format("     keywordids [{0}]", keywordList));
                    }
                }
            }
        }

        /// <summary>
        /// Lists of up to 199 characters are kept as they are. Longer ones are cut to 199
        /// characters and then back to just after the last ';'. If those 199 characters hold no
        /// ';', LastIndexOf gives -1 and the result is empty. Each cut is logged with the old and
        /// the new list.
        /// </summary>
        private string CheckForIDsLength(string ids, string name)
        {
            if (string.IsNullOrEmpty(ids) || ids.Length <= 199)
            {
                return ids;
            }

            // database column is 200 bytes long
            string result = ids.Substring(0, 199);

            int lastIndex = result.LastIndexOf(';');
            result = result.Substring(0, lastIndex + 1);

            // now lets log it
            WriteLog(string.Format("WARNING: some keywords are removed for this template [{0}] because it's too long.", name));
            WriteLog(string.Format("original: [{0}]", ids));
            WriteLog(string.Format("changed : [{0}]", result));
            
            return result;
        }

        /// <summary>
        /// Insert errors are logged and swallowed, so a failed category is missing from
        /// CategoryTable while the walk and its numbering continue.
        /// </summary>
        private void InsertCategory(SqlCeCommand com, int id, int leftid, int rightid, string name)
        {
            try
            {
                com.Parameters["@id"].Value = id;
                com.Parameters["@name"].Value = name;
                com.Parameters["@leftid"].Value = leftid;
                com.Parameters["@rightid"].Value = rightid;
                com.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                WriteLog(string.Format("Error in inserting category [{0}]. Exception: {1}", name, ex.Message));
            }
        }

        private void CreateTables()
        {
            try
            {
                using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
                {
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    using(Stream s = assembly.GetManifestResourceStream("ContentManagement.BuildDatabase.DbSchema.sqlce"))
                    {
                        StreamReader reader = new StreamReader(s);
                        conn.Open();

                        while (!reader.EndOfStream)
                        {
                            string line = reader.ReadLine();
                            if (!string.IsNullOrEmpty(line))
                            {
                                // Every non-index statement runs here, one statement per line.
                                // CREATE INDEX lines wait for BuildIndices, which runs after the
                                // data is in.
                                if (!line.StartsWith("CREATE INDEX"))
                                {
                                    SqlCeCommand cmd = new SqlCeCommand(line, conn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }

                        conn.Close();
                    }
                }

                WriteLog("Tables are initialized.");
            }
            catch(Exception ex)
            {
                string log = "Creating table failed. Exception: " + ex.Message;
                WriteLog(log);
                throw new Exception(log);
            }
        }

        private string ConnectionString
        {
            get
            {
                // LCID=1033 and Case Sensitive=true are part of every connection, including the
                // one SqlCeEngine uses to create the file.
                string connstr = string.Format("Data Source=\"{0}\"; LCID=1033; Password={1}; Encrypt = FALSE; Case Sensitive=true", OutputPath, Password);
                return connstr;
            }
        }

        private void CreateDatabase()
        {
            try
            {
                if (File.Exists(OutputPath))
                {
                    File.Delete(OutputPath);
                }

                SqlCeEngine engine = new SqlCeEngine(ConnectionString);
                engine.CreateDatabase();

                WriteLog("Database is initialized.");
            }
            catch(Exception ex)
            {
                string log = "Creating database failed. Exception: " + ex.Message;
                WriteLog(log);
                throw new Exception(log, ex);
            }
        }
        #endregion

        /// <summary>
        /// Supplies the Password part of ConnectionString, used both to create and to open the
        /// database.
        /// </summary>
        private static string Password
        {
            get { return ""; }
        }
    }
}
