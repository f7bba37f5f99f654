/*
 * Pairs a mail merge field ID with its tag name and site text.
 */
using MonetData.Enum;

namespace MonetData.Struct
{
    public class MailMergeTag
    {
        /// <summary>
        /// Sets SiteText to an empty string rather than leaving it null. A new tag therefore has a
        /// non-null SiteText unless null is passed to the other constructor.
        /// </summary>
        public MailMergeTag(int fldID, string tagName)
        {
            FieldID = fldID;
            TagName = tagName;
            SiteText = "";
        }

        public MailMergeTag(int fldID, string tagName, string siteText)
        {
            FieldID = fldID;
            TagName = tagName;
            SiteText = siteText;
        }

        public int FieldID
        {
            get;
            set;
        }

        public string TagName
        {
            get;
            set;
        }

        public string SiteText
        {
            get;
            set;
        }
    }
}
