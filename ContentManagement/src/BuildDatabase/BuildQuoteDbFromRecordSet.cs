/*
 * Turns flat quote records, each a dictionary of named text fields, into a three-level category
 * tree under a root named "QuoteHome", then hands that tree to BuildQuoteDbFromCategory for the
 * same output path. Each record's text fields are merged into one encoded content name and filed
 * under its Type, Category and SubCategory nodes. Those nodes are reused across records whose
 * names match without regard to case. A record with a missing required field, no main text or an
 * unknown sentiment keyword is skipped and described in the returned error list instead of
 * stopping the build. Keyword ids are checked against KeywordTable in the database already at
 * OutputPath, before the builder runs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using ContentManagement.Interface;

namespace ContentManagement.BuildDatabase
{
    public class BuildQuoteDbFromRecordSet
    {
        private string OutputPath { get; set; }
        private IContentFactory Factory { get; set; }
        private List<Dictionary<string, string>> AccessRecordList { get; set; }

        /// <summary>
        /// Filled by the record pass and returned by Build. It is cleared at the start of each
        /// Build, so the same list object is reused between calls.
        /// </summary>
        private List<string> errorList = new List<string>();

        public BuildQuoteDbFromRecordSet(string outputPath, IContentFactory factory, List<Dictionary<string, string>> inputList)
        {
            OutputPath = outputPath;
            Factory = factory;
            this.AccessRecordList = inputList;
        }

        public List<string> Build()
        {
            errorList.Clear();

            // The builder is only constructed here. The tree, including its keyword lookups
            // against the file at OutputPath, is finished before builder.Build is called.
            BuildQuoteDbFromCategory builder = new BuildQuoteDbFromCategory(OutputPath);
            IStorageCategory category = BuildCategory();
            builder.Build(category);
            return errorList;
        }

        private IStorageCategory BuildCategory()
        {
            IStorageCategory root = Factory.CreateCategory();
            root.Name = "QuoteHome";

            try
            {
                using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
                {
                    conn.Open();

                    Build(root, conn);
                    conn.Close();
                }
            }
            catch (Exception e)
            {
                // Any exception in the record pass, such as a record lacking one of the expected
                // keys, aborts the whole build and keeps only the exception's message.
                throw new Exception("Aborted.\r\n" + e.Message);
            }
            return root;
        }

        /// <summary>
        /// Records are processed in list order, so the first record that introduces a category name
        /// fixes the spelling stored in the tree.
        /// </summary>
        private void Build(IStorageCategory quoteRoot, SqlCeConnection conn)
        {
            foreach (var record in this.AccessRecordList)
            {
                // The dictionary indexer throws for a missing key, so every record must carry all
                // twelve of these keys even when a value is empty.
                string sku = record["SKU"];
                string type = record["Type"];
                string category = record["Category"];
                string subCategory = record["SubCategory"];
                string title = record["Title"];
                string subtitle = record["Subtitle"];
                string cover = record["Cover"];
                string insideRight = record["InsideRight"];
                string tag = record["Tag"];
                string insideBottom = record["InsideBottom"];
                string insideLeft = record["InsideLeft"];
                string sentimentType = record["SentimentType"];

                if (string.IsNullOrEmpty(sku) || string.IsNullOrEmpty(type)
                    || string.IsNullOrEmpty(category) || string.IsNullOrEmpty(subCategory))
                {
                    string errMsg = "SKU " + sku + " not addressed: SKU, Type, Category and SubCategory could not be empty";
                    errorList.Add(errMsg);
                }
                else
                {
                    string strMainText = null;
                    string strSubText = null;
                    string strCoverText = null;
                    // Main text is Title, then Subtitle after one line break, then Cover after a
                    // blank line, with empty parts skipped. For example, Title "A", empty Subtitle
                    // and Cover "C" give "A", two line breaks, then "C".
                    if (!string.IsNullOrEmpty(title))
                    {
                        strMainText = title;
                    }

                    if (!string.IsNullOrEmpty(subtitle))
                    {
                        strMainText = string.IsNullOrEmpty(strMainText) ? subtitle : strMainText + "\r\n" + subtitle;
                    }

                    if (!string.IsNullOrEmpty(cover))
                    {
                        strMainText = string.IsNullOrEmpty(strMainText) ? cover : strMainText + "\r\n\r\n" + cover;
                    }

                    if (string.IsNullOrEmpty(strMainText))
                    {
                        string errMsg = "SKU " + sku + " not addressed: all of Title, SubTitle and Cover are empty";
                        errorList.Add(errMsg);
                    }
                    else
                    {
                        // InsideLeft alone forms the sub text. InsideRight and Tag form the cover
                        // text, joined by a blank line when both are present.
                        if (!string.IsNullOrEmpty(insideLeft))
                        {
                            strSubText = insideLeft;
                        }
                        if (!string.IsNullOrEmpty(insideRight))
                        {
                            strCoverText = insideRight;
                        }
                        if (!string.IsNullOrEmpty(tag))
                        {
                            strCoverText = string.IsNullOrEmpty(strCoverText) ? tag : strCoverText + "\r\n\r\n" + tag;
                        }

                        // Each CRLF inside a part becomes the literal text \010, so the stored
                        // name holds no real line breaks.
                        strMainText = strMainText.Replace("\r\n", "\\010");
                        if (!string.IsNullOrEmpty(strSubText))
                        {
                            strSubText = strSubText.Replace("\r\n", "\\010");
                        }
                        if (!string.IsNullOrEmpty(strCoverText))
                        {
                            strCoverText = strCoverText.Replace("\r\n", "\\010");
                        }
                        // The separator after the main text is always added, so the cover text,
                        // when present, is always the third field. Main "A\010B" with no sub text
                        // and cover "T" gives "A\010B\011\011T". With sub text "L" and no cover it
                        // gives "A\010B\011L".
                        string strContent = strMainText;
                        if (!string.IsNullOrEmpty(strSubText))
                        {
                            strContent += @"\011" + strSubText;
                        }
                        else
                        {
                            strContent += @"\011";
                        }
                        if (!string.IsNullOrEmpty(strCoverText))
                        {
                            strContent += @"\011" + strCoverText;
                        }

                        if (!string.IsNullOrEmpty(strContent))
                        {
                            // -1 marks "no sentiment". A non-empty SentimentType must parse as an
                            // int and exist in KeywordTable; otherwise the record is reported and
                            // skipped before any category node is created for it.
                            int sentimentID = -1;
                            if (!string.IsNullOrEmpty(sentimentType))
                            {
                                if (!int.TryParse(sentimentType, out sentimentID) ||
                                    !this.IsAvailableKeywordID(sentimentID, conn))
                                {
                                    string errMsg = "SKU " + sku + " not addressed: keyword not supported";
                                    errorList.Add(errMsg);
                                    continue;
                                }
                            }

                            // Nodes are looked up or created in the order Type, Category,
                            // SubCategory. Two records with the same SubCategory under different
                            // Types therefore get separate nodes.
                            IStorageCategory lvl3Cat = this.InsertSubCategory(quoteRoot, type);
                            IStorageCategory lvl2Cat = this.InsertSubCategory(lvl3Cat, category);
                            IStorageCategory lvl1Cat = this.InsertSubCategory(lvl2Cat, subCategory);

                            IContent content = Factory.CreateContent();
                            content.Name = strContent;
                            content.StorageParent = lvl1Cat;
                            // With a valid sentiment the raw SentimentType text goes to the
                            // factory; without one the factory gets an empty string.
                            content.KeywordSet = sentimentID > -1 ? Factory.CreateKeywordSet(sentimentType) : Factory.CreateKeywordSet("");

                            lvl1Cat.ContentChildren.Add(content);
                        }
                        else
                        {
                            string errMsg = "SKU " + sku + " not addressed: all of Title, SubTitle, Cover, InsideLeft, InsideRight and Tag are empty";
                            errorList.Add(errMsg);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ExecuteScalar yields null when the query returns no row, so any non-null result means
        /// the id exists.
        /// </summary>
        private bool IsAvailableKeywordID(int id, SqlCeConnection conn)
        {
            SqlCeCommand sqlCmd = new SqlCeCommand("SELECT ID FROM KeywordTable WHERE ID = @id", conn);
            sqlCmd.Parameters.AddWithValue("@id", id);
            object ret = sqlCmd.ExecuteScalar();
            return null != ret;
        }

        /// <summary>
        /// Returns the first direct child whose name equals name ignoring case, or appends a new
        /// child with that name and returns it.
        /// </summary>
        private IStorageCategory InsertSubCategory(IStorageCategory root, string name)
        {
            IStorageCategory copiedCat = null;
            foreach (IStorageCategory cat in root.StorageCategoryChildren)
            {
                if (string.Compare(cat.Name, name, true) == 0)
                {
                    copiedCat = cat;
                    break;
                }
            }

            if (copiedCat == null)
            {
                copiedCat = Factory.CreateCategory();
                copiedCat.Name = name;
                root.StorageCategoryChildren.Add(copiedCat);
            }

            return copiedCat;
        }
        private string ConnectionString
        {
            get
            {
                // Opens the existing file at OutputPath only for keyword lookups.
                string connectionString = string.Format("Data Source=\"{0}\"; Persist Security Info=False;", OutputPath);
                return connectionString;
            }
        }
    }
}
