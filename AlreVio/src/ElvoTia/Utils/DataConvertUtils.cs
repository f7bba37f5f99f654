namespace Utils
{
    /// <summary>
    /// The converters between data tables and lists. The form imports both with "using static"
    /// but calls none of their members (it converts its grids itself), so they hold nothing yet.
    /// </summary>
    public static class DataConvertUtils
    {
        public static class DataTableToListConverters
        {
        }

        public static class ListToDataTableConverters
        {
        }
    }
}
