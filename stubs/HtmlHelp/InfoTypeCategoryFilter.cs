// Stand-in for HtmlHelp.UIComponents.InfoTypeCategoryFilter of the HtmlHelp CHM decoding library: the filter of
// information types/categories a help file's contents and index are shown by.
namespace HtmlHelp.UIComponents
{
    public class InfoTypeCategoryFilter
    {
        /// <summary>Whether the information type passes: a new filter names no types, so every type passes.</summary>
        public bool Match(string infoTypeName)
        {
            return true;
        }
    }
}
