/*
 * Describes a paper stock layout and a page navigation list. PaperStockInfo holds the stock's
 * descriptive fields, document print size, face counts across, down and per canvas, face size and
 * spacing with adjustment values, canvas size and margins, and an array of face locations. Nothing
 * is computed or checked between these fields. NavigationPageInfo names a page and its position.
 * FaceNavigation collects those pages with settable minimum and maximum page numbers.
 */
using System.Collections.Generic;

namespace MonetData.Struct
{
    public class PaperStockInfo
    {
        public string Part { get; set; }
        public string Size { get; set; }
        public string Description { get; set; }
        public string Vendor { get; set; }
        public string Thumbmail_path { get; set; }
        public int lDocument_printWidth { get; set; }
        public int lDocument_printHeight { get; set; }
        public short numfaceacross { get; set; }
        public short numfacedown { get; set; }
        public short numpercanvas { get; set; }
        public int lFace_Height { get; set; }
        public int lFace_Width { get; set; }
        public int lFace_Horizontalspace { get; set; }
        public int lFace_Verticalspace { get; set; }
        public int lFace_Horizontalspace_adj { get; set; }
        public int lFace_Verticalspace_adj { get; set; }
        public short lFace_Horizontalspace_adjEvery { get; set; }
        public short lFace_Verticalspace_adjEvery { get; set; }
        public int lCanvas_Height { get; set; }
        public int lCanvas_Width { get; set; }
        public int lCanvas_Topmargin { get; set; }
        public int lCanvas_Bottommargin { get; set; }
        public int lCanvas_Leftmargin { get; set; }
        public int lCanvas_Rightmargin { get; set; }
        public System.Windows.Point[] FaceLocations { get; set; }
    }

    public class NavigationPageInfo
    {
        public NavigationPageInfo()
        { }

        public string Name { get; set; }

        public int Position { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public class FaceNavigation
    {
        public FaceNavigation() { }

        /// <summary>
        /// Goes through PageInfoList, so the list is created on first use. Duplicates and nulls are
        /// appended as given.
        /// </summary>
        public void Add(NavigationPageInfo pageInfo)
        {
            PageInfoList.Add(pageInfo);
        }

        private List<NavigationPageInfo> _pageList;

        public int MaxPageNumberToAdd { get; set; }

        public int MinPageNumberToAdd { get; set; }

        /// <summary>
        /// Created on the first read, so this never returns null. With no setter, the list can
        /// change only through its contents.
        /// </summary>
        public List<NavigationPageInfo> PageInfoList
        {
            get
            {
                if (_pageList == null)
                {
                    _pageList = new List<NavigationPageInfo>();
                }
                return _pageList;
            }
        }
    }
}
