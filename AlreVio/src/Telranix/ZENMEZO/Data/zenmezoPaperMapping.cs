/*
 * Answers paper questions for projects by querying the XML-backed tables through ReadOnlyDataStore
 * with DataTable.Select filter strings. Each method builds a new store over a new reader, so the
 * file that reader picks follows UserPreferenceController.DefaultPaperSize at call time. Lookups
 * by paper number accept rows for the requested locale or for Locale_ID -1. Where those lookups
 * also sort by Locale_ID descending, they prefer the requested locale when it is nonnegative.
 * QuerySpecialPapersForTheProject joins the special papers table with the paper data table and
 * uses GetDefaultPaperCode to mark a default entry. GetLayoutSource turns a layout row into a
 * BlankLayoutInfo and extracts a matching blank content image to a temporary file.
 */
namespace Telranix.ZENMEZO.Data
{
    using AexReader;
    using ContentManagement.DataModel;
    using ContentManagement.Interface;
    using Microsoft.Win32;
    using MonetData;
    using MonetData.Enum;
    using MonetData.Struct;
    using MonetEngine;
    using MonetEngine.Controller;
    using MonetEngine.Data;
    using MonetEngine.Data.PrintNode;
    using MonetEngine.Editing;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Windows;
    using System.Xml.Schema;

    public static class zenmezoPaperMapping
    {
        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted filter literal, for example
        /// Kid's becomes Kid''s. Null stays null, which string.Format writes as an empty string.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return (value == null) ? null : value.Replace("'", "''");
        }

        public static int GetDefaultPaperCode(string type, System.Windows.Point size, int locale, bool isHallmarkPaper)
        {
            // A null type or a zero width or height returns 0, the same value as when no row
            // matches.
            if (((type == null) || (size.X == 0.0)) || (size.Y == 0.0))
            {
                return 0;
            }
            ReadOnlyDataStore store = new ReadOnlyDataStore(new pmDefaultPCodesXmlReader());
            // A row matches when the width lies within its width range and the height within its
            // height range, with both bounds inclusive and the sizes written to two decimals.
            string filterExpression = string.Format("Project_Type='{0}' AND Size_Minimum_Width<='{1:F2}' AND Size_Maximum_Width>='{1:F2}' AND Size_Minimum_Height<='{2:F2}' AND Size_Maximum_Height>='{2:F2}' AND (Locale_ID='{3:D}' OR Locale_ID='-1') AND Is_Hallmark_Paper='{4}'", new object[] { EscapeFilterValue(type), size.X, size.Y, locale, isHallmarkPaper ? "True" : "False" });
            // Sorting Locale_ID descending puts an exact-locale row ahead of a -1 row. For locale
            // 1033 with rows at 1033 and -1, the 1033 row is taken.
            DataRow[] rowArray = store.Data.Select(filterExpression, "Locale_ID Desc");
            if (rowArray.Length != 0)
            {
                return Convert.ToInt32(rowArray[0]["Paper_Number"]);
            }
            return 0;
        }

        public static int GetSelfMailerSelectionEnvelopPaper(int locale, int paperNumber, PrintFoldFormat foldFormat)
        {
            // 1 is the result for no fold, an empty table or no matching row.
            int num = 1;
            if (foldFormat == PrintFoldFormat.PrintFoldFormatNone)
            {
                return num;
            }
            ReadOnlyDataStore store = new ReadOnlyDataStore(new pmPaperDataXmlReader());
            if (store.Data.Rows.Count == 0)
            {
                return num;
            }
            store.Data.CaseSensitive = false;
            // Only rows with both envelope numbers above zero pass this filter, so any value
            // returned from a match is positive.
            string filterExpression = string.Format("Paper_Number='{0}' AND (Locale_ID='{1:D}' OR Locale_ID='-1') AND Half_Fold_Envelope_Paper_Number > 0 AND Quarter_Fold_Envelope_Paper_Number > 0", paperNumber, locale);
            DataRow[] rowArray = store.Data.Select(filterExpression, "Locale_ID Desc");
            if (rowArray.Length != 0)
            {
                // Double fold takes the quarter-fold envelope number, and any other fold format
                // takes the half-fold one.
                if (foldFormat == PrintFoldFormat.PrintFoldFormatDoubleFold)
                {
                    num = Convert.ToInt32(rowArray[0]["Quarter_Fold_Envelope_Paper_Number"]);
                    return num;
                }
                num = Convert.ToInt32(rowArray[0]["Half_Fold_Envelope_Paper_Number"]);
            }
            return num;
        }

        /// <summary>
        /// Returns the printer paper code (DMPaperCode) of a paper number, or 0 when the paper data
        /// table has no row for it.
        /// </summary>
        public static short GetPaperDMCode(int paperNumber, int locale)
        {
            ReadOnlyDataStore store = new ReadOnlyDataStore(new pmPaperDataXmlReader());
            if (store.Data.Rows.Count == 0)
            {
                return 0;
            }
            string filterExpression = string.Format("Paper_Number='{0}' AND (Locale_ID='{1:D}' OR Locale_ID='-1')", paperNumber, locale);
            // Descending locale order prefers an exact-locale row over a -1 row.
            DataRow[] rowArray = store.Data.Select(filterExpression, "Locale_ID Desc");
            if (rowArray.Length != 0)
            {
                return Convert.ToInt16(rowArray[0]["DMPaperCode"]);
            }
            return 0;
        }

        public static void QuerySpecialPapersForTheProject(string type, System.Windows.Point inchPaperSize, int locale, bool isHallmarkPaper, List<PrintPaperSizeDesc> lst, out PrintPaperSizeDesc defaultPaper, out int defaultPaperIndex)
        {
            defaultPaper = null;
            // These defaults are what the caller gets when type or lst is null, when either table
            // is empty, or when no added entry matches the default code.
            defaultPaperIndex = -1;
            if ((type != null) && (lst != null))
            {
                // Computed once before the loop, and 0 when no default row exists.
                int defaultPaperCode = GetDefaultPaperCode(type, inchPaperSize, locale, isHallmarkPaper);
                ReadOnlyDataStore store = new ReadOnlyDataStore(new pmSpecialPapersXmlReader());
                ReadOnlyDataStore store2 = new ReadOnlyDataStore(new pmPaperDataXmlReader());
                if ((store.Data.Rows.Count != 0) && (store2.Data.Rows.Count != 0))
                {
                    store.Data.CaseSensitive = false;
                    store2.Data.CaseSensitive = false;
                    // Special papers accept rows for the requested locale or for Locale_ID 0, and
                    // the results come in Paper_Sort_Order order.
                    string filterExpression = string.Format("Project_Type='{0}' AND (Locale_ID='{1:D}' OR Locale_ID='0') AND Is_Hallmark_Paper='{2}'", EscapeFilterValue(type), locale, isHallmarkPaper ? "True" : "False");
                    DataRow[] rowArray = store.Data.Select(filterExpression, "Paper_Sort_Order");
                    foreach (DataRow row in rowArray)
                    {
                        int num2 = Convert.ToInt32(row["Paper_Number"]);
                        string str2 = row["Paper_Name"].ToString();
                        string str3 = row["Project_Type"].ToString();
                        int num3 = Convert.ToInt32(row["Locale_ID"]);
                        int num4 = Convert.ToInt32(row["Is_Hallmark_Paper"]);
                        filterExpression = string.Format("Paper_Number='{0}' AND (Locale_ID='{1:D}' OR Locale_ID='-1')", num2, locale);
                        // No sort is given here, so when both a locale row and a -1 row match, the
                        // first one in table order is used.
                        DataRow[] rowArray2 = store2.Data.Select(filterExpression);
                        // A special paper with no paper data row is skipped and takes no list
                        // index.
                        if (rowArray2.Length != 0)
                        {
                            short num5 = Convert.ToInt16(rowArray2[0]["DMPaperCode"]);
                            double num6 = Convert.ToDouble(rowArray2[0]["Paper_Width"]);
                            double num7 = Convert.ToDouble(rowArray2[0]["Paper_Height"]);
                            int num8 = Convert.ToInt32(rowArray2[0]["Half_Fold_Envelope_Paper_Number"]);
                            int num9 = Convert.ToInt32(rowArray2[0]["Quarter_Fold_Envelope_Paper_Number"]);
                            int num10 = Convert.ToInt32(rowArray2[0]["Is_Resizable"]);
                            SpecialPaperData data = new SpecialPaperData {
                                Paper_Number = num2,
                                Paper_Name = str2,
                                Project_Type = str3,
                                Locale_ID = num3,
                                Is_Hallmark_Paper = num4,
                                DMPaperCode = num5,
                                Paper_Width = num6,
                                Paper_Height = num7,
                                Half_Fold_Envelope_Paper_Number = num8,
                                Quarter_Fold_Envelope_Paper_Number = num9,
                                Is_Resizable = num10
                            };
                            // The index is the position the entry gets in lst. With three entries
                            // already present, the first special paper added gets index 3.
                            int count = lst.Count;
                            bool isResizable = true;
                            PrintPaperSizeDesc desc = new PrintPaperSizeDesc(count, num5, str2, num7, num6, isResizable, data);
                            lst.Add(desc);
                            // Only the first entry whose paper number equals the default code
                            // becomes the default.
                            if ((defaultPaper == null) && (defaultPaperCode == num2))
                            {
                                defaultPaper = desc;
                                defaultPaperIndex = count;
                            }
                        }
                    }
                }
            }
        }

        private static bool CheckLayoutName(IContent content, object mappingNameObj)
        {
            string b = mappingNameObj as string;
            // Matches only when both names are nonempty and equal after lowercasing, so an empty
            // layout source never matches any content.
            return (!string.IsNullOrEmpty(b) && ((!string.IsNullOrEmpty(content.Name) && (content.Name.ToLower() == b.ToLower())) && true));
        }

        public static BlankLayoutInfo GetLayoutSource(int paperCode, string sOrientation, string sfoldType)
        {
            ReadOnlyDataStore store = new ReadOnlyDataStore(new pmLayoutSourcesForPCodeXmlReader());
            // Only the first matching row is used, and null is returned when none match.
            DataRow[] rowArray = store.Data.Select(string.Format("Paper_Number='{0}' AND Orientation='{1}' AND FoldType='{2}'", paperCode, EscapeFilterValue(sOrientation), EscapeFilterValue(sfoldType)));
            if (rowArray.Length > 0)
            {
                BlankLayoutInfo info = new BlankLayoutInfo();
                string layoutSource = (string)rowArray[0]["Layout_Source"];
                StorageCategory blankRoot = AlreVio.ContentRoot.BlankRoot as StorageCategory;
                // Searches the blank content root for content whose name equals the layout source,
                // ignoring case.
                List<IContent> contentList = blankRoot.GetContentList(new StorageCategory.PredicateParam1<IContent>(zenmezoPaperMapping.CheckLayoutName), layoutSource);

                if (contentList.Count > 0)
                {
                    // When content is found, its image is extracted to a new temp file and
                    // LayoutSource becomes that file's path. If extraction returns false,
                    // LayoutSource is not assigned.
                    string tempFileName = Path.GetTempFileName();
                    IEsdContent content = contentList[0] as IEsdContent;
                    if (AexProcessor.ExtractImage(((ILaxAexContent)content).LaxAexPath, ((ILaxAexContent)content).Index, tempFileName))
                    {
                        info.LayoutSource = tempFileName;
                    }
                }
                else
                {
                    // With no matching content, the raw layout source string from the table is
                    // used.
                    info.LayoutSource = layoutSource;
                }

                info.tlItemWidth = Convert.ToInt32(rowArray[0]["Item_Width"]);
                info.tlItemHeight = Convert.ToInt32(rowArray[0]["Item_Height"]);
                info.tlHorizontalSpacing = Convert.ToInt32(rowArray[0]["HorizontalSpacing"]);
                info.tlVerticalSpacing = Convert.ToInt32(rowArray[0]["VerticalSpacing"]);
                info.tlMarginLeft = Convert.ToInt32(rowArray[0]["MarginLeft"]);
                info.tlMarginRight = Convert.ToInt32(rowArray[0]["MarginRight"]);
                info.tlMarginTop = Convert.ToInt32(rowArray[0]["MarginTop"]);
                info.tlMarginBottom = Convert.ToInt32(rowArray[0]["MarginBottom"]);
                return info;
            }
            return null;
        }

        public static List<DimensionSettings> QueryLayoutDimensionSettings()
        {
            List<DimensionSettings> list = new List<DimensionSettings>();
            ReadOnlyDataStore store = new ReadOnlyDataStore(new pmPaperDimensionsXmlReader());
            // With no rows the list comes back empty.
            if (store.Data.Rows.Count >= 1)
            {
                // An empty filter selects every row, ordered by Paper_Sort_Order.
                DataRow[] rowArray = store.Data.Select("", "Paper_Sort_Order");
                foreach (DataRow row in rowArray)
                {
                    DimensionSettings item = new DimensionSettings {
                        PaperNumber = Convert.ToInt32(row["Paper_Number"]),
                        PaperName = row["Paper_Name"].ToString(),
                        PaperSortOrder = Convert.ToInt32(row["Paper_Sort_Order"]),
                        PaperSheetWidth = Convert.ToSingle(row["Paper_Sheet_Width"]),
                        PaperSheetHeight = Convert.ToSingle(row["Paper_Sheet_Height"])
                    };
                    list.Add(item);
                }
            }
            return list;
        }
    }
}
