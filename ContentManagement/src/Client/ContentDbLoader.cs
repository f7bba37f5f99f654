/*
 * Reads a SQL Server Compact database into a category tree rebuilt from nested-set LeftID/RightID
 * numbers, with each category's content attached. The extra columns read depend on which
 * interfaces the factory's content type implements, probed once on a sample object. Any error
 * shows a message box and ends the load. The method then returns the root built so far, or null.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Data;
using ContentManagement.Interface;

namespace ContentManagement.Client
{
    public class ContentDbLoader
    {
        public static IStorageCategory Load(string dbPath, IContentFactory factory)
        {
            IStorageCategory root = null;
            try
            {
                // The sample object only decides the column set. Content supporting quotes gets no
                // IndexID, favorite support adds IsFavorite and IEsdContent adds SizeInBytes.
                IContent sampleContent = factory.CreateContent();
                bool bQuote = sampleContent is IQuoteSupport;
                bool bFav = sampleContent is IFavoriteSupport;
                bool bSizeInBytes = sampleContent is IEsdContent;

                using (SqlCeConnection conn = new SqlCeConnection(string.Format("Data Source=\"{0}\";Persist Security Info=False;", dbPath)))
                {
                    try
                    {
                        conn.Open();

                        string sql = "SELECT ContentTable.ID, ContentTable.Name, ContentTable.KeywordIDs, CategoryTable.ID AS CID, CategoryTable.Name AS CNAME, CategoryTable.LeftID, CategoryTable.RightID, ContentTable.PackID";
                        if (!bQuote)
                        {
                            sql += ", ContentTable.IndexID";
                        }
                        if (bFav)
                        {
                            sql += ", ContentTable.IsFavorite";
                        }
                        if (bSizeInBytes)
                        {
                            sql += ", ContentTable.SizeInBytes";
                        }
                        // The right outer join keeps a category with no content as one row whose
                        // content columns are DBNull. Sorting by CID puts all rows of one category
                        // together, so each category is created once.
                        sql += " FROM ContentTable RIGHT OUTER JOIN CategoryTable ON ContentTable.CategoryID = CategoryTable.ID ORDER BY CID";

                        SqlCeCommand selectCE = new SqlCeCommand(sql, conn);

                        DataTable table = new DataTable();
                        SqlCeDataAdapter adapterCE = new SqlCeDataAdapter(selectCE);

                        adapterCE.Fill(table);

                        int totalRecordsCE = table.Rows.Count;

                        DataRowCollection row = table.Rows;
                        IStorageCategory parent = null;
                        // Each category is linked by walking up from the previous category only.
                        // CID order must therefore list categories depth first, each after its
                        // parent; otherwise a node is hung under the wrong ancestor or made a
                        // root.
                        for (int i = 0; i < totalRecordsCE; ++i)
                        {
                            // Category
                            if ((parent == null && row[i]["CID"] != null) || (parent.ID != (int)row[i]["CID"]))
                            {
                                // A new node starts when there is no category yet or when the CID
                                // differs from the previous row's.
                                IStorageCategory node = factory.CreateCategory();
                                node.Name = row[i]["CName"].ToString();
                                node.LeftID = (int)row[i]["LeftID"];
                                node.RightID = (int)row[i]["RightID"];
                                node.ID = (int)row[i]["CID"];

                                // Climbs from the previous category until one contains the node's
                                // LeftID. With a parent spanning 1..10, a node with LeftID 2 is
                                // attached to it. A node with LeftID 11 moves the search to the
                                // parent's parent, and if the chain runs out the node has no
                                // parent.
                                while (true)
                                {
                                    if (parent != null)
                                    {
                                        if (node.LeftID > parent.LeftID && node.LeftID < parent.RightID)
                                        {
                                            node.StorageParent = parent;
                                            parent.StorageCategoryChildren.Add(node);
                                            break;
                                        }
                                    }
                                    if (parent != null)
                                    {
                                        parent = parent.StorageParent;
                                    }

                                    if (parent == null)
                                    {
                                        break;
                                    }
                                }

                                // A node with no containing ancestor becomes root; if there are
                                // several such nodes, the last one wins.
                                if (parent == null)
                                {
                                    root = node;
                                }

                                // The new node becomes the current category for the following
                                // content rows and for the next category's walk.
                                parent = node;
                            }

                            // Content (nested in category)
                            if (row[i]["ID"] != System.DBNull.Value)
                            {
                                // Only rows with a content ID carry content; category-only rows
                                // from the outer join skip this block.
                                IContent content = factory.CreateContent();
                                content.StorageParent = parent;
                                content.ID = (int)row[i]["ID"];
                                content.Name = row[i]["Name"].ToString();
                                content.KeywordSet = factory.CreateKeywordSet(row[i]["KeywordIDs"].ToString());
                                // A DBNull pack ID becomes 0.
                                content.PackID= row[i]["PackID"]!=System.DBNull.Value?(int)row[i]["PackID"]:0;
                                
                                // IndexID, and SizeInBytes below, are cast without a DBNull check,
                                // so a null value throws and ends the load through the outer
                                // catch.
                                if (!bQuote)
                                {
                                    content.IndexID = (int)row[i]["IndexID"];
                                }
                                // A DBNull favorite flag reads as false.
                                if (bFav)
                                {
                                    (content as IFavoriteSupport).IsFavorite = row[i]["IsFavorite"] != System.DBNull.Value ? (bool)row[i]["IsFavorite"] : false;
                                }
                                if (bSizeInBytes)
                                {
                                    (content as IEsdContent).DownloadSize = (int)row[i]["SizeInBytes"];
                                }
                                parent.ContentChildren.Add(content);
                            }
                        }
                        conn.Close();

                    }
                    catch (SqlCeException sqlex)
                    {
                        // SQL errors are caught inside the using block and any other exception
                        // goes to the outer catch; both paths return root.
                        ShowMessage("A problem was encountered accessing the SQL database. SqlCeException = " + sqlex.Message);
                    }
                }
            }
            catch (Exception e)
            {
                ShowMessage("A problem was encountered accessing the SQL database. Exception = " + e.Message);
            }

            return root;
        }

        // The message box is shown from a method of its own, so that Load itself needs WinForms only
        // when it reports an error (the catalogue is also loaded where WinForms is not there).
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ShowMessage(string text)
        {
            MessageBox.Show(text);
        }
    }
}
